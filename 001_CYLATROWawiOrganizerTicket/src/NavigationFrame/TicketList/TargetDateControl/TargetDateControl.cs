/*
 * Display control for a ticket's optional target date. It is built like the reminder control: a
 * nullable Date dependency property plus an override of the default style key.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TargetDateControl
{
    public class TargetDateControl : Control
    {
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
            "Date", typeof(DateTime?), typeof(TargetDateControl), new PropertyMetadata(default(DateTime?)));

        /// <summary>
        /// Without this override the control would use the Control style and have no template.
        /// </summary>
        static TargetDateControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TargetDateControl), new FrameworkPropertyMetadata(typeof(TargetDateControl)));
        }

        public DateTime? Date
        {
            get => (DateTime?)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }
    }
}
