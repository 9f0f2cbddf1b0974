/*
 * Display control for a ticket's optional reminder date. It holds only the bindable Date, and its
 * look comes from the theme style keyed by this type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.ReminderDateControl
{
    public class ReminderDateControl : Control
    {
        /// <summary>
        /// Null by default, for tickets without a reminder.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
            "Date", typeof(DateTime?), typeof(ReminderDateControl), new PropertyMetadata(default(DateTime?)));

        static ReminderDateControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ReminderDateControl), new FrameworkPropertyMetadata(typeof(ReminderDateControl)));
        }

        public DateTime? Date
        {
            get => (DateTime?)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }
    }
}
