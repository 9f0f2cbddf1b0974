/*
 * Exposes to the view the status-item collection it receives; the controller creates that
 * collection and keeps changing it, so the view model does not change it itself.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatus
{
    public class TicketListStatusViewModel : WawiViewModelBase
    {
        public TicketListStatusViewModel(ObservableCollection<TicketListStatusItemViewModel> nonClosedProcessesCollection)
        {
            NonClosedProcessesCollection = nonClosedProcessesCollection;
        }

        public ObservableCollection<TicketListStatusItemViewModel> NonClosedProcessesCollection { get; }
    }
}
