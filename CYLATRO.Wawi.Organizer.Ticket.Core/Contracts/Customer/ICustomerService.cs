using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer
{
    /// <summary>Finds the Wawi's customers for tickets.</summary>
    public interface ICustomerService
    {
        /// <summary>The customer, or null when it does not exist.</summary>
        CustomerModel GetCustomer(KundeKey kundeKey);

        /// <summary>The customer with exactly this customer number, or null.</summary>
        CustomerModel GetCustomerById(string kundennummer);

        IEnumerable<CustomerModel> GetCustomers(IEnumerable<KundeKey> kundeKeys);

        IEnumerable<CustomerModel> GetAll();

        /// <summary>Customers whose number, name, company or mail address contains the text.</summary>
        IEnumerable<CustomerModel> GetByFilterString(string filterString);
    }
}
