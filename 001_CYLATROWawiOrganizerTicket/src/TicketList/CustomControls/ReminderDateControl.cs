/*
 * Templated control with a single nullable Date dependency property, defaulting to null, whose
 * visuals come from a default style keyed by ReminderDateControl; it has no logic of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.CustomControls
{
    public class ReminderDateControl : Control
    {
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(DateTime?), typeof(ReminderDateControl), new PropertyMetadata(null));

        static ReminderDateControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ReminderDateControl), new FrameworkPropertyMetadata(typeof(ReminderDateControl)));
        }

        public DateTime? Date
        {
            get => (DateTime?)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }
    }
}
