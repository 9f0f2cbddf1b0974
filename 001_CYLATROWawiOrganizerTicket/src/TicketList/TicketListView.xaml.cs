/*
 * Code-behind that only loads the markup and marks the control as the view for
 * TicketListViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
	/// <summary>
	/// Interaction logic for TicketListView.xaml
	/// </summary>
	public partial class TicketListView : UserControl, IViewFor<TicketListViewModel>
	{
		public TicketListView()
		{
			InitializeComponent();
		}
	}
}
