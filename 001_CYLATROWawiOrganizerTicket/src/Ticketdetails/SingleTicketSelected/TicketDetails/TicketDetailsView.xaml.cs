/*
 * Code-behind for a WPF user control that builds its XAML-defined content in the constructor and
 * declares itself, through IViewFor, as the view for TicketDetailsViewModel.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System.Windows.Controls;
    using CYLATRO.Wawi.Contracts.Mvcvm.View;

    public partial class TicketDetailsView : UserControl, IViewFor<TicketDetailsViewModel>
    {
        public TicketDetailsView()
        {
            this.InitializeComponent();
        }
    }
}
