/*
 * Hosts the XAML layout bound to AgentQuickSelectionViewModel through IViewFor; the code only
 * initializes the component.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection
{
    /// <summary>
    /// Interaction logic for AgentQuickSelectionView.xaml
    /// </summary>
    public partial class AgentQuickSelectionView : UserControl, IViewFor<AgentQuickSelectionViewModel>
    {
        public AgentQuickSelectionView()
        {
            InitializeComponent();
        }
    }
}
