/*
 * Shows an element only while the given attachment list has entries.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class UploadedFilesToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than an ObservableCollection<UploadedFileViewModel>, including null,
            // collapses the element.
            if (value is ObservableCollection<UploadedFileViewModel> uploadedFiles)
            {
                return uploadedFiles.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            
            return Visibility.Collapsed;
        }

        /// <summary>
        /// One-way only: ConvertBack returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
