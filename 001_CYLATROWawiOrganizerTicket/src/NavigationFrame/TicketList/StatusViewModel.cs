/*
 * Read-only view model that pairs a ticket status key with its display name, both fixed at
 * construction.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    public class StatusViewModel : WawiViewModelBase
    {
        public StatusViewModel(StatusKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public string Name { get; }
        public StatusKey Key { get; }
    }
}
