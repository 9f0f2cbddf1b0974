/*
 * Holds the list of user filters and the add, edit and delete filter commands for the
 * quick-selection view. All of them are passed to the internal constructor and exposed get-only,
 * so they cannot be replaced afterwards.
 */
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    public class FilterQuickSelectionViewModel : WawiViewModelBase
    {
        internal FilterQuickSelectionViewModel(IListViewModel<FilterViewModel> listViewModel,
                                               AddFilterCommand addFilterCommand,
                                               EditFilterCommand editFilterCommand,
                                               DeleteFilterCommand deleteFilterCommand)
        {
            AvailableUserFiltersListViewModel = listViewModel;
            AddFilterCommand = addFilterCommand;
            EditFilterCommand = editFilterCommand;
            DeleteFilterCommand = deleteFilterCommand;
        }

        public AddFilterCommand AddFilterCommand { get; }
        public EditFilterCommand EditFilterCommand { get; }
        public DeleteFilterCommand DeleteFilterCommand { get; }
        /// <summary>
        /// Its SelectedItems collection is what the view's context menu passes to the edit and
        /// delete commands.
        /// </summary>
        public IListViewModel<FilterViewModel> AvailableUserFiltersListViewModel { get; }
    }
}
