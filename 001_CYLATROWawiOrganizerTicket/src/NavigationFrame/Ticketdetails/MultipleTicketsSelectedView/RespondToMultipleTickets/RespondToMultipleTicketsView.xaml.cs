/*
 * Code-behind for the multi-ticket response view; it loads its XAML and declares itself, through
 * IViewFor, the view for RespondToMultipleTicketsViewModel.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public partial class RespondToMultipleTicketsView : UserControl, IViewFor<RespondToMultipleTicketsViewModel>
    {
        public RespondToMultipleTicketsView()
        {
            InitializeComponent();
        }
    }
}
