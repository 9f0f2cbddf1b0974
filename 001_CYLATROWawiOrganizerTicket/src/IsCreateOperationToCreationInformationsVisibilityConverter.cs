/*
 * Does the reverse of the attachments converter: the creation information is collapsed when the
 * bound value converts to true and visible otherwise. A null value, read as false, therefore shows
 * it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public sealed class IsCreateOperationToCreationInformationsVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToBoolean(value) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
