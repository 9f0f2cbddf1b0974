/*
 * Builds the text that shows how many attachments are listed, from a localized format string.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class CurrentlyUploadedFilesToDisplayTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var baseText = CYLATRO_Wawi_Organizer_Ticket.FileUploadControl_NumberOfUploadedFilesText;
            // Values that aren't the attachment collection, including null, count as zero.
            var numberOfUploadedFiles = 0;
            if (value is ObservableCollection<UploadedFileViewModel> uploadedFiles)
            {
                numberOfUploadedFiles = uploadedFiles.Count;
            }

            // The count is the single format argument for the resource text, e.g. 3 for three
            // entries.
            return string.Format(baseText, numberOfUploadedFiles);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
