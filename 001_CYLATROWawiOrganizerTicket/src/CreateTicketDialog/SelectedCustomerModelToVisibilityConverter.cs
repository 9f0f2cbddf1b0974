/*
 * Binding converter that shows an element when the bound value is non-null and collapses it
 * otherwise. It works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    public class SelectedCustomerModelToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed also removes the element from layout, so it takes up no space when no
            // value is selected.
            return value != null ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
