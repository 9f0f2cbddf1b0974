/*
 * Templated control carrying one nullable Date dependency property that defaults to null; the
 * static constructor points WPF at a default style keyed by TargetDateControl, which supplies all
 * visuals.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.CustomControls
{
    public class TargetDateControl : Control
    {
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(DateTime?), typeof(TargetDateControl), new PropertyMetadata(null));

        static TargetDateControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TargetDateControl), new FrameworkPropertyMetadata(typeof(TargetDateControl)));
        }

        public DateTime? Date
        {
            get => (DateTime?)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }
    }
}
