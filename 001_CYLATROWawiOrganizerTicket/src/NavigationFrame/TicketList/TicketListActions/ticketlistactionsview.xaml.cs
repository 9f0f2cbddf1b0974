/*
 * Code-behind for the action bar view. It only loads its XAML and declares itself the view for
 * TicketListActionsViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions
{
    /// <summary>
    /// Interaktionslogik für TicketListActionsView.xaml
    /// </summary>
    ///   <excludeFromCodeCoverage/>
    public partial class TicketListActionsView : UserControl, IViewFor<TicketListActionsViewModel>
    {
        public TicketListActionsView()
        {
            InitializeComponent();
        }
    }
}
