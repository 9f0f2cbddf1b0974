/*
 * Holds a Wawi supplier's contact data, fixed at construction, so it can serve as a ticket's
 * contact through IKontaktModel; as a supplier it reports no customer key.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant
{
    /// <summary>A supplier of the Wawi (dbo.tLieferant) as a ticket's contact.</summary>
    public class LieferantModel : IKontaktModel
    {
        /// <summary>
        /// Values are stored as passed, without null checks; LieferantenService passes null as
        /// first name and the contact person as last name.
        /// </summary>
        public LieferantModel(LieferantKey lieferantKey, string firstName, string lastName, string mailAdress, string telephone, string fax,
            Company company, string nummer)
        {
            LieferantKey = lieferantKey;
            FirstName = firstName;
            LastName = lastName;
            MailAdress = mailAdress;
            Telephone = telephone;
            Fax = fax;
            Company = company;
            Nummer = nummer;
        }

        public LieferantKey LieferantKey { get; }

        public string FirstName { get; }

        public string LastName { get; }

        public string MailAdress { get; }

        public string Telephone { get; }

        public string Fax { get; }

        public Company Company { get; }

        /// <summary>The supplier number.</summary>
        public string Nummer { get; }

        /// <summary>A supplier is no customer.</summary>
        KundeKey IKontaktModel.KundeKey => null;
    }
}
