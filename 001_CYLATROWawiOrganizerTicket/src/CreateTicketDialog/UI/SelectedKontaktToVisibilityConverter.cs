/*
 * Maps any non-null bound value to Visible and null to Collapsed. ConvertBack always throws
 * NotSupportedException, so it supports one-way bindings only.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

public class SelectedKontaktToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value != null ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
