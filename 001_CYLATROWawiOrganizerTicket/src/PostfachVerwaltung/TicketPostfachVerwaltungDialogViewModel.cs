/*
 * Top-level view model of the mailbox management dialog. It only holds the mailbox list view
 * model, set once at construction, for binding.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListView;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    public class TicketPostfachVerwaltungDialogViewModel : WawiViewModelBase
    {
        public TicketPostfachVerwaltungDialogViewModel(PostfachListViewModel postfachListViewModel)
        {
            PostfachListViewModel = postfachListViewModel;
        }

        public PostfachListViewModel PostfachListViewModel { get; }
    }
}
