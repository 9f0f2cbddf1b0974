/*
 * WPF code-behind that only loads its XAML and marks the control as the view for
 * AgentQuickSelectionViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.AgentQuickSelection
{
    public partial class AgentQuickSelectionView : UserControl, IViewFor<AgentQuickSelectionViewModel>
    {
        public AgentQuickSelectionView()
        {
            InitializeComponent();
        }
    }
}
