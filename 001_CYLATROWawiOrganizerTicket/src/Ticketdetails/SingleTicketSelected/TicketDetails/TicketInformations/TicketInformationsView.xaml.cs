/*
 * Code-behind for the ticket information view, declared as the view for
 * TicketInformationsViewModel; it only loads its markup.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

public partial class TicketInformationsView : UserControl, IViewFor<TicketInformationsViewModel>
{
    public TicketInformationsView()
    {
        this.InitializeComponent();
    }
}
