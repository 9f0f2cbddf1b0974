/*
 * Code-behind for the WPF control that shows ticket list status items; it loads its XAML markup
 * and marks itself, through IViewFor, as the view for TicketListStatusViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
    public partial class TicketListStatusView : UserControl, IViewFor<TicketListStatusViewModel>
    {
        public TicketListStatusView()
        {
            InitializeComponent();
        }
    }
}
