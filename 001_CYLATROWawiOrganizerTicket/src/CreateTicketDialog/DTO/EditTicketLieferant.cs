/*
 * Holds a Lieferant's contact details as an IKontaktModel, all of them fixed at construction.
 * KundeKey and Fax are always null, and the Lieferant is identified by its own LieferantKey in
 * Key.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal sealed class EditTicketLieferant : IKontaktModel
{
    public EditTicketLieferant(
        string firstName,
        string lastName,
        string telephone,
        string mailAdress,
        Company company,
        string nummer,
        LieferantKey key)
    {
        FirstName = firstName;
        LastName = lastName;
        Telephone = telephone;
        MailAdress = mailAdress;
        Company = company;
        Nummer = nummer;
        Key = key;
        // Set to null explicitly, so a Lieferant never carries a KundeKey.
        KundeKey = null;
        Fax = null;
    }

    public string FirstName { get; }
    public string LastName { get; }

    public KundeKey KundeKey { get; }

    public string Telephone { get; }

    public string Fax { get; }

    public string MailAdress { get; }

    public Company Company { get; }

    public string Nummer { get; }

    public LieferantKey Key { get; }
}
