using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer
{
    /// <summary>A customer of the Wawi (dbo.tKunde with its standard billing address) as a ticket's contact.</summary>
    public class CustomerModel : IKontaktModel
    {
        public CustomerModel(KundeKey kundeKey, string firstName, string lastName, string mailAdress, string telephone, string fax, Company company,
            string nummer)
        {
            KundeKey = kundeKey;
            FirstName = firstName;
            LastName = lastName;
            MailAdress = mailAdress;
            Telephone = telephone;
            Fax = fax;
            Company = company;
            Nummer = nummer;
        }

        public KundeKey KundeKey { get; }

        public string FirstName { get; }

        public string LastName { get; }

        public string MailAdress { get; }

        public string Telephone { get; }

        public string Fax { get; }

        public Company Company { get; }

        /// <summary>The customer number.</summary>
        public string Nummer { get; }

        /// <summary>The mail addresses of all the customer's addresses.</summary>
        public CustomerMailAdressAggregate MailAddressesAggregate { get; } = new();

        /// <summary>The mail of the standard billing address; the standard address's mail when no addresses were loaded.</summary>
        public string GetStandardRechnungsEmailAdresse() =>
            MailAddressesAggregate.MailAddresses.Count > 0 ? MailAddressesAggregate.GetStandardRechnungsEmailAdresse() : MailAdress ?? string.Empty;
    }
}
