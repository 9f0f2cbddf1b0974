/*
 * Shows an element only when the bound value is a list with at least one entry.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class CollectionToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and any value that is not an IList give Collapsed. The converter is one-way,
            // and ConvertBack throws.
            if (value is IList list)
            {
                return list.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    };
}
