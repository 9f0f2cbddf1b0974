/*
 * Code-behind whose constructor only loads its XAML layout through InitializeComponent. It
 * declares itself the view for RespondToMultipleTicketsViewModel.
 */
using System.Windows.Controls;

using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public partial class RespondToMultipleTicketsView : UserControl, IViewFor<RespondToMultipleTicketsViewModel>
    {
        public RespondToMultipleTicketsView()
        {
            InitializeComponent();
        }
    }
}
