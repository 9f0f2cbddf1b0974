/*
 * Three WPF value converters that map a boolean unseen-changes flag onto the ticket list's colours
 * for the message-count badge. The first returns a Color. The other two return brushes from
 * TicketsystemColors, one for the background and one for the foreground. Each converts the bound
 * value with System.Convert.ToBoolean, so true picks the unseen colour set and false picks the
 * seen set. ConvertBack throws NotImplementedException, so these converters only work in one-way
 * bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Converters
{
    public class HasUnseenChangesToNumberOfMessagesBackgroundColor : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the Color taken from the brush rather than the brush itself, for targets
            // that expect a Color. ToBoolean turns null into false, so a null value selects the
            // seen colour.
            return System.Convert.ToBoolean(value) ? TicketsystemColors.Ticketlist.UnseenColors.NumberOfMessagesBackground.Color : TicketsystemColors.Ticketlist.SeenColors.NumberOfMessagesBackground.Color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class HasUnseenChangesToNumberOfMessagesBackgroundColorBrush : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // As in the Color converter, false returns the seen brush and true returns the unseen
            // brush.
            var messagesSeen = System.Convert.ToBoolean(value);
            if (!messagesSeen)
            {
                return TicketsystemColors.Ticketlist.SeenColors.NumberOfMessagesBackground;
            }

            return TicketsystemColors.Ticketlist.UnseenColors.NumberOfMessagesBackground;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class HasUnseenChangesToNumberOfMessagesForegroundBrush : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Foreground counterpart of the brush converter above, with the same mapping: true
            // gives the unseen brush, false gives the seen brush.
            var messagesSeen = System.Convert.ToBoolean(value);
            if (!messagesSeen)
            {
                return TicketsystemColors.Ticketlist.SeenColors.NumberOfMessagesForeground;
            }

            return TicketsystemColors.Ticketlist.UnseenColors.NumberOfMessagesForeground;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
