/*
 * Binding surface of the customer picker. It holds the list view model and the three commands the
 * view invokes, all fixed at construction, plus the search text. SearchText raises change
 * notification through SetField, so the text box follows the controller's SetSearchString and
 * ClearSearchText calls.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using CYLATRO.Wawi.Contracts.ListView;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

    public class AttachCustomerInformationToTicketViewViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Backing field for SearchText; it is null until the controller or the view first assigns
        /// it.
        /// </summary>
        private string _searchText;

        public AttachCustomerInformationToTicketViewViewModel(
            IListViewModel<CustomerViewModel> listViewModel,
            SearchCommand searchCommand,
            SelectAndCloseDialogCommand selectAndCloseDialogCommand,
            KeyUpOnTextBoxCommand keyUpOnTextBoxCommand)
        {
            ListViewModel = listViewModel;
            SearchCommand = searchCommand;
            SelectAndCloseDialogCommand = selectAndCloseDialogCommand;
            KeyUpOnTextBoxCommand = keyUpOnTextBoxCommand;
        }

        public IListViewModel<CustomerViewModel> ListViewModel { get; }

        public SearchCommand SearchCommand { get; }

        public SelectAndCloseDialogCommand SelectAndCloseDialogCommand { get; }

        public KeyUpOnTextBoxCommand KeyUpOnTextBoxCommand { get; }

        public string SearchText
        {
            get { return _searchText; }
            set { SetField(ref _searchText, value); }
        }
    }
}
