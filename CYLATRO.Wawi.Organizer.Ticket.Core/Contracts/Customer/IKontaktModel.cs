using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer
{
    /// <summary>The customer or supplier a ticket is assigned to, as the service desk shows it.</summary>
    public interface IKontaktModel
    {
        string FirstName { get; }

        string LastName { get; }

        string Telephone { get; }

        string Fax { get; }

        Company Company { get; }

        /// <summary>Customer or supplier number.</summary>
        string Nummer { get; }

        /// <summary>Null for a supplier.</summary>
        KundeKey KundeKey { get; }
    }
}
