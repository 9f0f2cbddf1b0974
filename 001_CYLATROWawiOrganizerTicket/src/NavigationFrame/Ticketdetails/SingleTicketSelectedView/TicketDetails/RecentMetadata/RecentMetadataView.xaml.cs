/*
 * Code-behind for the WPF control that displays RecentMetadataViewModel; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata
{
	/// <summary>
	/// Interaction logic for RecentMetadataView.xaml
	/// </summary>
	public partial class RecentMetadataView : UserControl, IViewFor<RecentMetadataViewModel>
	{
		public RecentMetadataView()
		{
			InitializeComponent();
		}
	}
}
