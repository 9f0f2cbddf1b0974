/*
 * Code-behind for the view of TicketConversationsViewModel; it only loads its markup.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using System.Windows.Controls;
	using CYLATRO.Wawi.Contracts.Mvcvm.View;

	public partial class TicketConversationsView : UserControl, IViewFor<TicketConversationsViewModel>
	{
		public TicketConversationsView()
		{
			this.InitializeComponent();
		}
	}
}
