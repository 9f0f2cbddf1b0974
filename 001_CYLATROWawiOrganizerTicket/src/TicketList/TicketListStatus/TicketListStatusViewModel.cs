/*
 * Exposes the controller's status items to the view; the constructor stores the passed collection
 * itself, so the controller's changes appear here directly.
 */
using System.Collections.ObjectModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

public class TicketListStatusViewModel : WawiViewModelBase
{
    public TicketListStatusViewModel(ObservableCollection<TicketListStatusItemViewModel> nonClosedProcessesCollection)
    {
        NonClosedProcessesCollection = nonClosedProcessesCollection;
    }

    public ObservableCollection<TicketListStatusItemViewModel> NonClosedProcessesCollection { get; }
}
