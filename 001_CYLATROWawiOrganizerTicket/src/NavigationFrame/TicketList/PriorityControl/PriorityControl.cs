/*
 * Shows a ticket priority in the ticket list. PriorityControl exposes a nullable Priority for
 * binding and draws itself from the theme style keyed by its type. PriorityToForegroundConverter
 * turns a priority into one of the ticket list brushes and only works one way.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.PriorityControl
{
    public class PriorityToForegroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null, a non-priority value or any enum value not matched below falls through to
            // the low brush, so tickets without a priority look like low ones.
            if (value is TicketPriority priority)
            {
                switch (priority)
                {
                    case TicketPriority.Low:
                        return TicketsystemColors.Ticketlist.PriorityLowBrush;
                    case TicketPriority.Middle:
                        return TicketsystemColors.Ticketlist.PriorityMediumBrush;
                    case TicketPriority.High:
                        return TicketsystemColors.Ticketlist.PriorityHighBrush;
                }
            }

            return TicketsystemColors.Ticketlist.PriorityLowBrush;
        }

        /// <summary>
        /// Throws, so a binding that uses this converter must not write back to its source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }

    public class PriorityControl : Control
    {
        /// <summary>
        /// Defaults to null, meaning no priority is set.
        /// </summary>
        public static readonly DependencyProperty PriorityProperty = DependencyProperty.Register(
            "Priority", typeof(TicketPriority?), typeof(PriorityControl), new PropertyMetadata(default(TicketPriority?)));

        static PriorityControl()
        {
            // Makes WPF look up the default style keyed by this type instead of the one for
            // Control. Without it the control has no template and draws nothing.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PriorityControl), new FrameworkPropertyMetadata(typeof(PriorityControl)));
        }

        /// <summary>
        /// Stores the TicketPriority priority of the ticket.
        /// </summary>
        [Bindable(true)]
        public TicketPriority? Priority
        {
            get => (TicketPriority?)GetValue(PriorityProperty);
            set => SetValue(PriorityProperty, value);
        }
    }
}
