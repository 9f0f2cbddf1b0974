/*
 * Binding converter that shows an element only when the bound value is a non-empty IList; any
 * other value, including null, collapses it.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    [ExcludeFromCodeCoverage]
    public class CollectionToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IList visibleElementsCollection)
            {
                // For example, a list with 3 items gives Visible and an empty list gives
                // Collapsed.
                return visibleElementsCollection.Count > 0x0
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws, so bindings that use this converter must be one-way.
            throw new NotImplementedException();
        }
    }
}
