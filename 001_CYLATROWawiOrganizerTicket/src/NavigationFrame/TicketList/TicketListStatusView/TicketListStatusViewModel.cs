/*
 * Exposes the controller's status item collection to the view. The instance is passed in and never
 * replaced, so items the controller adds or removes appear directly.
 */
using System.Collections.ObjectModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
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
