/*
 * Bundles the user filter list with the commands that add, edit, delete, reorder by drag and drop,
 * and move filters, so the quick selection view can bind to them. Every member is set once in the
 * constructor and never changes; the view's context menu reads EditFilterCommand,
 * DeleteFilterCommand and the list's selected items from here.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    public sealed class FilterQuickSelectionViewModel : WawiViewModelBase
    {
        internal FilterQuickSelectionViewModel(IListViewModel<FilterViewModel> listViewModel,
            AddFilterCommand addFilterCommand,
            EditFilterCommand editFilterCommand,
            DeleteFilterCommand deleteFilterCommand,
            FilterDroppedCommand filterDroppedCommand,
            MoveFilterCommand moveFilterCommand)
        {
            AvailableUserFiltersListViewModel = listViewModel;
            AddFilterCommand = addFilterCommand;
            EditFilterCommand = editFilterCommand;
            DeleteFilterCommand = deleteFilterCommand;
            FilterDroppedCommand = filterDroppedCommand;
            MoveFilterCommand = moveFilterCommand;
        }

        public AddFilterCommand AddFilterCommand { get; }

        public EditFilterCommand EditFilterCommand { get; }

        public DeleteFilterCommand DeleteFilterCommand { get; }

        public IListViewModel<FilterViewModel> AvailableUserFiltersListViewModel { get; }

        public FilterDroppedCommand FilterDroppedCommand { get; }

        public MoveFilterCommand MoveFilterCommand { get; }
    }
}
