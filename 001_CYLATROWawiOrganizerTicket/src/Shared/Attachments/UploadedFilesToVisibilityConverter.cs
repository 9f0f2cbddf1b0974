/*
 * Shows an element only when the bound value is an ObservableCollection<AttachmentViewModel>
 * holding at least one row. Any other value, including other collection types or null, gives
 * Collapsed.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class UploadedFilesToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ObservableCollection<AttachmentViewModel> list)
            {
                return list.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For one-way use: ConvertBack returns null instead of a converted value.
            return null;
        }
    }
}
