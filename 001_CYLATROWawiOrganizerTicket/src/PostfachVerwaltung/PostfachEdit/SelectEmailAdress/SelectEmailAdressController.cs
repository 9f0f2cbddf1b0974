/*
 * Supplies the address picker's content. A data source built from the receive channels' email
 * addresses, made distinct and sorted, is passed to a new view model. On initialization the
 * controller loads that source and preselects the first address. The dialog controller then reads
 * the chosen address back through GetUserSelectedMailAdress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit.SelectEmailAdress
{
    public class SelectEmailAdressController : WawiContentControllerBase<SelectEmailAdressViewModel>
    {
        private readonly ObservableDataSource<string> _emailAdressesDataSource =
            new ObservableDataSource<string>(GetAdressesFromAvailable);

        public SelectEmailAdressController()
        {
            ViewModel = new SelectEmailAdressViewModel(_emailAdressesDataSource);
        }

        private static IEnumerable<string> GetAdressesFromAvailable()
        {
            // Distinct uses ordinal comparison, so "A@x" and "a@x" both stay in the list. The
            // remaining addresses are then sorted with the default string comparer.
            var emailUsernames = ExternalCommunicationService.GetAllReceiveChannels()
                                                             .Select(x => x.EmailAddress)
                                                             .Distinct(StringComparer.Ordinal)
                                                             .OrderBy(adress => adress);
            return emailUsernames;
        }

        protected override async Task OnInitializeAsync()
        {
            // ConfigureAwait(true) resumes on the captured context, so the view model is updated
            // on the calling thread.
            await _emailAdressesDataSource.RefreshDataAsync()
                                          .ConfigureAwait(true);
            // Runs after the refresh so the first sorted address is preselected; an empty list
            // leaves the selection null.
            ViewModel.SelectedEmailAdress = ViewModel.EmailAdressesDataSource.FirstOrDefault();
            await base.OnInitializeAsync()
                      .ConfigureAwait(true);
        }

        internal string GetUserSelectedMailAdress()
        {
            return ViewModel.SelectedEmailAdress;
        }
    }
}
