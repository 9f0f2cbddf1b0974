/*
 * Wraps a CustomerModel for display by copying its fields once into bindable string properties.
 * Later changes to the model are not reflected, and GetModel returns the original instance.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    public class KundeViewModel : WawiViewModelBase
    {
        private readonly CustomerModel _customer;
        private string _fullCustomerName;
        private string _companyName;
        private string _companyAddress;
        private string _customerTelephoneNumber;
        private string _customerMailAdress;
        private string _companyPostalCode;

        /// <summary>
        /// kunde is dereferenced directly, so a null argument throws NullReferenceException.
        /// </summary>
        public KundeViewModel(CustomerModel kunde)
        {
            this._customer = kunde;
            // Null parts concatenate as empty and the space is always inserted. Example: FirstName
            // null, LastName "Meier" gives " Meier".
            this.FullCustomerName = kunde.FirstName + " " + kunde.LastName;
            this.CustomerTelephoneNumber = kunde.Telephone;
            this.CustomerMailAdress = kunde.GetStandardRechnungsEmailAdresse();
            this.CompanyName = kunde.Company?.Name;
            this.CompanyAddress = kunde.Company?.Street;
            // Example: no Company gives a lone " ", and PostalCode "12345" with City "Berlin"
            // gives "12345 Berlin".
            this.CompanyPostalCode = kunde.Company?.PostalCode + " " + kunde.Company?.City;
            // CustomerNumber has no setter, so it is fixed here and bypasses SetField.
            this.CustomerNumber = kunde.Nummer;
        }

        public CustomerModel GetModel()
        {
            return _customer;
        }

        public string FullCustomerName
        {
            get => _fullCustomerName;
            set => this.SetField(ref _fullCustomerName, value);
        }
        public string CompanyName
        {
            get => _companyName;
            set => this.SetField(ref _companyName, value);
        }
        public string CompanyAddress
        {
            get => _companyAddress;
            set => this.SetField(ref _companyAddress, value);
        }
        public string CustomerTelephoneNumber
        {
            get => _customerTelephoneNumber;
            set => this.SetField(ref _customerTelephoneNumber, value);
        }
        public string CustomerMailAdress
        {
            get => _customerMailAdress;
            set => this.SetField(ref _customerMailAdress, value);
        }
        public string CompanyPostalCode
        {
            get => _companyPostalCode;
            set => this.SetField(ref _companyPostalCode, value);
        }
        public string CustomerNumber { get; }
    }
}
