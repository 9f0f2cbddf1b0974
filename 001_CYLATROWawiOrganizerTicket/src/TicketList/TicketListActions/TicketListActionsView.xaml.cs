/*
 * Code-behind for the action bar view; it only loads its XAML-defined content via
 * InitializeComponent.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions;

public partial class TicketListActionsView : UserControl, IViewFor<TicketListActionsViewModel>
{
    public TicketListActionsView()
    {
        InitializeComponent();
    }
}
