/*
 * Code-behind for the editable upload control; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public partial class FileUploadControl : UserControl
    {
        public FileUploadControl()
        {
            InitializeComponent();
        }
    }
}
