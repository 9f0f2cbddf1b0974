/*
 * Shows the attachments area only when the bound value converts to true and collapses it
 * otherwise. System.Convert.ToBoolean treats null as false and throws on strings that are not
 * boolean text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public sealed class IsCreateOperationToAttachmentsVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToBoolean(value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
