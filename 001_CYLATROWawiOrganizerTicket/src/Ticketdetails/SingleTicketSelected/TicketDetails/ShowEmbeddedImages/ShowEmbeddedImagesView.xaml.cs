/*
 * Code-behind for the embedded-images view; it only loads its XAML and registers itself as the
 * view for ShowEmbeddedImagesViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages
{
    public partial class ShowEmbeddedImagesView : UserControl, IViewFor<ShowEmbeddedImagesViewModel>
    {
        public ShowEmbeddedImagesView()
        {
            InitializeComponent();
        }
    }
}
