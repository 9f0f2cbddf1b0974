/*
 * WPF user control that renders a TicketInformationsViewModel, with its content defined in the
 * partial class's markup.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    public partial class TicketInformationsView : UserControl, IViewFor<TicketInformationsViewModel>
    {
        public TicketInformationsView()
        {
            InitializeComponent();
        }
    }
}
