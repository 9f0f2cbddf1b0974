/*
 * Holds the address data source supplied by the controller and the currently chosen address;
 * changes to the selection raise notifications through SetField.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit.SelectEmailAdress
{
    public class SelectEmailAdressViewModel : WawiViewModelBase
    {
        private string _selectedEmailAdress;

        public SelectEmailAdressViewModel(ObservableDataSource<string> emailAdressesDataSource)
        {
            EmailAdressesDataSource = emailAdressesDataSource;
        }

        public ObservableDataSource<string> EmailAdressesDataSource { get; }

        public string SelectedEmailAdress
        {
            get => _selectedEmailAdress;
            // The controller sets this after loading, and the user's choice is read back from it.
            set => SetField(ref _selectedEmailAdress, value, nameof(SelectedEmailAdress));
        }
    }
}
