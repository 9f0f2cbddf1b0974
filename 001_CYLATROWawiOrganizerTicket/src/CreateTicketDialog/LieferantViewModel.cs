/*
 * Wraps a LieferantModel for display by copying its fields once into bindable string properties.
 * The Customer-prefixed property names stand as they are, and GetModel returns the wrapped
 * supplier model. The mail address is read straight from MailAdress instead of being looked up.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    public class LieferantViewModel : WawiViewModelBase
    {
        private string _fullCustomerName;
        private string _companyName;
        private string _companyAddress;
        private string _customerTelephoneNumber;
        private string _customerMailAdress;
        private string _companyPostalCode;
        private readonly LieferantModel _lieferant;

        /// <summary>
        /// lieferant is dereferenced directly, so a null argument throws NullReferenceException.
        /// </summary>
        public LieferantViewModel(LieferantModel lieferant)
        {
            this._lieferant = lieferant;
            // Null names concatenate as empty. Example: FirstName "Anna", LastName null gives
            // "Anna ".
            this.FullCustomerName = lieferant.FirstName + " " + lieferant.LastName;
            this.CustomerTelephoneNumber = lieferant.Telephone;
            this.CustomerMailAdress = lieferant.MailAdress;
            this.CompanyName = lieferant.Company?.Name;
            this.CompanyAddress = lieferant.Company?.Street;
            // Without a Company this yields a single space. With PostalCode "80331" and City
            // "Munich" it yields "80331 Munich".
            this.CompanyPostalCode = lieferant.Company?.PostalCode + " " + lieferant.Company?.City;
            // LieferantNummer is get-only, so it is set once here and never raises notification
            // through SetField.
            this.LieferantNummer = lieferant.Nummer;
        }

        public LieferantModel GetModel()
        {
            return _lieferant;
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
        public string LieferantNummer { get; }
    }
}
