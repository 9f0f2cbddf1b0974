/*
 * Visibility converter that shows an element only when the bound value is an ObservableCollection
 * of AttachmentViewModel holding at least one item.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    [ExcludeFromCodeCoverage]
    public class UploadedFilesToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ObservableCollection<AttachmentViewModel> visibleElementsCollection)
            {
                return visibleElementsCollection.Count > 0x0
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }

            // Any other type, including a List<AttachmentViewModel> or null, collapses the
            // element.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null instead of converting back.
            return null;
        }
    }
}
