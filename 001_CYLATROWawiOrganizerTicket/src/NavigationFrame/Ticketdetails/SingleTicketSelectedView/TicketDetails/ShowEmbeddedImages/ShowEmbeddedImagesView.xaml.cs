/*
 * Code-behind for the WPF control bound to ShowEmbeddedImagesViewModel; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages
{
	/// <summary>
	/// Interaction logic for ShowEmbeddedImagesView.xaml
	/// </summary>
	public partial class ShowEmbeddedImagesView : UserControl, IViewFor<ShowEmbeddedImagesViewModel>
	{
		public ShowEmbeddedImagesView()
		{
			InitializeComponent();
		}
	}
}
