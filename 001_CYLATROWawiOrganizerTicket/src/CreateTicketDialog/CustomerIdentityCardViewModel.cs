/*
 * Builds the display data for a customer card from a CustomerModel in a single pass in the
 * constructor. Each field is copied into a property that bindings can read. The model and its key
 * are kept so that GetModel and GetKey return the source model and key unchanged. Later property
 * writes change only these copies and leave the model as it was.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    public class CustomerIdentityCardViewModel : WawiViewModelBase
    {
        private readonly CustomerModel _customerModel;
        private string _fullCustomerName;
        private string _companyName;
        private string _companyAddress;
        private string _customerMailAdress;
        private string _customerTelephoneNumber;
        private readonly KundeKey _customerKey;
        private string _companyPostalCode;

        internal CustomerIdentityCardViewModel(CustomerModel customerModel)
        {
            _customerModel = customerModel;
            _customerKey = customerModel.Key;
            // String concatenation turns null into an empty string, so a null FirstName with Name
            // "X" gives " X".
            FullCustomerName = customerModel.FirstName + " " + customerModel.Name;
            CustomerTelephoneNumber = customerModel.Telephone;
            CustomerMailAdress = customerModel.MailAddress;

            // Company is dereferenced without a check, so a customer without a company throws
            // here.
            CompanyName = customerModel.Company.Name;
            // Only the street is replaced with an empty string when it is null; the other copied
            // values can stay null.
            CompanyAddress = customerModel.Company.Street== null ? "" : customerModel.Company.Street;
            // For example, "12345" and "Town" give "12345 Town"; if both are null the result is a
            // single space.
            CompanyPostalCode = customerModel.Company.PostalCode + " " + customerModel.Company.City;

            // CustomerNumber is get-only and set once here, so it never changes afterwards.
            CustomerNumber = customerModel.Number;
        }

        internal CustomerModel GetModel()
        {
            return _customerModel;
        }

        internal KundeKey GetKey()
        {
            return _customerKey;
        }

        public string FullCustomerName
        {
            get => _fullCustomerName;
            set => SetField(ref _fullCustomerName, value);
        }

        public string CompanyName
        {
            get => _companyName;
            set => SetField(ref _companyName, value);
        }

        public string CompanyAddress
        {
            get => _companyAddress;
            set => SetField(ref _companyAddress, value);
        }


        public string CustomerTelephoneNumber
        {
            get => _customerTelephoneNumber;
            set => SetField(ref _customerTelephoneNumber, value);
        }

        public string CustomerMailAdress
        {
            get => _customerMailAdress;
            set => SetField(ref _customerMailAdress, value);
        }

        public string CompanyPostalCode
        {
            get => _companyPostalCode;
            set => SetField(ref _companyPostalCode, value);
        }

        public string CustomerNumber { get; }
    }
}
