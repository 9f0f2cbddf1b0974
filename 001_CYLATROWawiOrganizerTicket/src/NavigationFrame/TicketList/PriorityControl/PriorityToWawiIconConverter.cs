/*
 * Picks the font icon shown for a ticket priority: Low maps to the close-button icon, Middle to
 * the info icon and High to the note icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Style.Controls.Iconic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.PriorityControl
{
    public class PriorityToWawiIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TicketPriority priority)
            {
                switch (priority)
                {
                    case TicketPriority.Low:
                        return FontIcons.CloseButton;

                    case TicketPriority.Middle:
                        return FontIcons.Info;

                    case TicketPriority.High:
                        return FontIcons.Note;
                }
            }

            // Null, non-priority values and any enum value not listed above get the info icon, the
            // same as Middle. ConvertBack throws, so only one-way bindings work.
            return FontIcons.Info;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
