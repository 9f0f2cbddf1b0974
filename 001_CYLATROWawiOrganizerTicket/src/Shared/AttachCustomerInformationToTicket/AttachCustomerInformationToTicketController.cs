/*
 * Backs a customer picker made of a list view bound to an observable data source, a search box and
 * the commands the view model exposes. The constructor fills the list with every customer from the
 * customer service before the view model exists, so the dialog opens with the full list. Every
 * search replaces the whole data source through SetRecords. A blank term reloads all customers,
 * and any other term becomes an OR query that matches it as a substring in each contact field.
 * Closing is signalled by raising Submit, which the dialog controller turns into its OK command.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using CYLATRO.Mvvm.DataSource;
    using CYLATRO.Wawi.Contracts.ListView;
    using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
    using CYLATRO.Wawi.Organizer.Ticket.Core.TransferObjects;

    public class AttachCustomerInformationToTicketController :
        WawiContentControllerBase<AttachCustomerInformationToTicketViewViewModel>
    {
        /// <summary>
        /// Raised by CallForClose, which runs on a row double-click; the dialog controller
        /// subscribes and runs its first dialog command in response.
        /// </summary>
        public event EventHandler Submit;

        private readonly IListViewController<CustomerViewModel> _listViewController;
        private readonly ObservableDataSource<CustomerViewModel> _dataSource;
        private readonly ICustomerService _customerService;

        public AttachCustomerInformationToTicketController(
            IListViewController<CustomerViewModel> listViewController,
            ICustomerService customerService)
        {
            _listViewController = listViewController;
            _customerService = customerService;
            // The data source is handed to the list view controller before the first search,
            // because SetRecords only writes into _dataSource and relies on the list already
            // showing it.
            _listViewController.DataSource = _dataSource = new ObservableDataSource<CustomerViewModel>();
            // An empty term takes the blank branch of SearchForCustomers, so the initial list
            // holds all customers. This runs while ViewModel is still unset, which works because
            // the search path never touches ViewModel.
            SearchForCustomers(string.Empty);

            // The list view model comes from the injected list view controller, so selection in
            // the view and _listViewController.Select act on the same list.
            ViewModel = new AttachCustomerInformationToTicketViewViewModel(
                _listViewController.ViewModel,
                new SearchCommand(this),
                new SelectAndCloseDialogCommand(this),
                new KeyUpOnTextBoxCommand(this));
        }

        /// <summary>
        /// The selection is applied only when the data source reports that it contains the given
        /// item; otherwise the call does nothing and raises no error.
        /// </summary>
        public void SelectCustomer(CustomerViewModel preselectedCustomerInformationToTicket)
        {
            if (_dataSource.Contains(preselectedCustomerInformationToTicket))
            {
                _listViewController.Select(preselectedCustomerInformationToTicket);
            }
        }

        /// <summary>
        /// Clears first, then wraps each model in a new CustomerViewModel, so earlier row instances
        /// are no longer in the source. An empty sequence leaves an empty list.
        /// </summary>
        public void SetRecords(IEnumerable<CustomerModel> customers)
        {
            _dataSource.Clear();
            _dataSource.AddRange(customers.Select(customer => new CustomerViewModel(customer)));
        }

        /// <summary>
        /// Null, an empty string and whitespace such as "   " all take the first branch and load
        /// every customer.
        /// </summary>
        public void SearchForCustomers([CanBeNull] string value = null)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                SetRecords(_customerService.GetAllCustomers());
                return;
            }

            // For "Berlin", each of the ten fields from Email to Nummer gets a Contains "Berlin"
            // parameter, and Aggregation Or makes a customer match if any one field contains the
            // term.
            var searchQuery = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.KundenKontaktQuery
                                  {
                Email = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Firma = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Land = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Nachname = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Ort = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Phone = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Plz = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Strasse = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Vorname = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Nummer = new Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryParam(
                    value,
                    Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryOperator.Contains),
                Aggregation = Data.Contracts.TransferObjects.KundenVerwaltung.Kontakt.QueryAggregation.Or
            };

            SetRecords(_customerService.GetCustomers(searchQuery));
        }

        public void CallForClose()
        {
            OnSubmit();
        }

        /// <summary>
        /// Keeps the text box and the result list in step by writing the text and then running the
        /// same search. It needs ViewModel, so it is only valid after construction.
        /// </summary>
        internal void SetSearchString(string searchString)
        {
            ViewModel.SearchText = searchString;
            SearchForCustomers(searchString);
        }

        protected virtual void OnSubmit()
        {
            Submit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the shown text is cleared and the list is not reloaded here; KeyUpOnTextBoxCommand
        /// runs the search itself right after this call.
        /// </summary>
        public void ClearSearchText()
        {
            ViewModel.SearchText = string.Empty;
        }
    }
}
