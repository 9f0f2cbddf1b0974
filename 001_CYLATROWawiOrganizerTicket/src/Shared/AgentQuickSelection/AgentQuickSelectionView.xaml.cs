/*
 * WPF code-behind for the agent picker view; InitializeComponent loads the layout defined in XAML.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection
{
	public partial class AgentQuickSelectionView : UserControl, IViewFor<AgentQuickSelectionViewModel>
	{
		public AgentQuickSelectionView()
		{
			InitializeComponent();
		}
	}
}
