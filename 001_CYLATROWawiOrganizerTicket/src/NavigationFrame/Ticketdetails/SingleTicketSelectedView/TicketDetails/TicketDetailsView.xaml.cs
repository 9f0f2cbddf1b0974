/*
 * Code-behind for the WPF user control that shows a ticket's details; it only builds its XAML
 * content and marks itself as the view for TicketDetailsViewModel.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public partial class TicketDetailsView : UserControl, IViewFor<TicketDetailsViewModel>
    {
        public TicketDetailsView()
        {
            InitializeComponent();
        }
    }
}
