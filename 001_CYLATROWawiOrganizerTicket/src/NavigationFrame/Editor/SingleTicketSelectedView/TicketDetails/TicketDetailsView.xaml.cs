/*
 * Code-behind that loads the ticket details XAML layout and marks the view as displaying a
 * TicketDetailsViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
{
    public partial class TicketDetailsView : UserControl, IViewFor<TicketDetailsViewModel>
    {
        public TicketDetailsView()
        {
            InitializeComponent();
        }
    }
}
