/*
 * Priority display for the ticket list: a templated control exposing a nullable Priority, plus two
 * one-way converters that map a priority to a brush and to a font icon. The control holds no
 * logic, and its look comes from a style keyed by its type. Both converters fall back to the
 * Normal result when the value is not a TicketPriority.
 */
using DevExpress.Mvvm;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using System;
using System.ComponentModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Style.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CYLATRO.Wawi.Style.Controls.Iconic;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.CustomControls
{
    public class PriorityControl : Control
    {
        public static readonly DependencyProperty PriorityProperty = DependencyProperty.Register("Priority", typeof(TicketPriority?), typeof(PriorityControl), new PropertyMetadata(null));

        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look up a default style for PriorityControl itself
        /// instead of using the one for Control.
        /// </summary>
        static PriorityControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PriorityControl), new FrameworkPropertyMetadata(typeof(PriorityControl)));
        }

        [Bindable(true)]
        public TicketPriority? Priority
        {
            get => (TicketPriority?)GetValue(PriorityProperty);
            set => SetValue(PriorityProperty, value);
        }
    }

    public sealed class PriorityToForegroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Normal maps to the medium brush and High to the high brush; every other enum value,
            // including an undefined number, falls through to the low brush.
            if (value is TicketPriority priority)
            {
                return priority switch
                {
                    TicketPriority.Normal => TicketsystemColors.Ticketlist.PriorityMediumBrush,
                    TicketPriority.High => TicketsystemColors.Ticketlist.PriorityHighBrush,
                    _ => TicketsystemColors.Ticketlist.PriorityLowBrush,
                };
            }

            // Null or any non-priority value also gives the medium brush, so an unset priority
            // looks the same as Normal.
            return TicketsystemColors.Ticketlist.PriorityMediumBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public sealed class PriorityToWawiIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Same split as the brush converter: Normal and High have their own icons, every other
            // enum value gets UserSolid, and null falls back to the Normal icon.
            if (value is TicketPriority priority)
            {
                return priority switch
                {
                    TicketPriority.Normal => FontIcons.AlertCircle,
                    TicketPriority.High => FontIcons.SolidStateDriveAlert,
                    _ => FontIcons.UserSolid,
                };
            }

            return FontIcons.AlertCircle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
