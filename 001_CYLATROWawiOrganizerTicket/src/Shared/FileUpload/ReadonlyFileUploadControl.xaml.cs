/*
 * Code-behind for the read-only upload control; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public partial class ReadonlyFileUploadControl : UserControl
    {
        public ReadonlyFileUploadControl()
        {
            InitializeComponent();
        }
    }
}
