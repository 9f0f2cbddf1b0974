/*
 * Code-behind for the dialog content view, tied to RespondToMultipleTicketsViewModel through
 * IViewFor; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public partial class RespondToMultipleTicketsView : UserControl, IViewFor<RespondToMultipleTicketsViewModel>
    {
        public RespondToMultipleTicketsView()
        {
            InitializeComponent();
        }
    }
}
