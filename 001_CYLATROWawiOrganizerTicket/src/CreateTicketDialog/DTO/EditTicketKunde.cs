/*
 * Holds a Kunde's contact details as an IKontaktModel, all of them fixed at construction. Fax is
 * always null. The standard Rechnungs mail address is kept in a private field and read only
 * through GetStandardRechnungsEmailAdresse, not through a property.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal sealed class EditTicketKunde : IKontaktModel
{
    private readonly string _standardRechnungsMailAdresse;

    public EditTicketKunde(
        string firstName,
        string lastName,
        string telephone,
        Company company,
        string nummer,
        string standardRechnungsMailAdresse,
        KundeKey key)
    {
        FirstName = firstName;
        LastName = lastName;
        Telephone = telephone;
        Company = company;
        Nummer = nummer;
        _standardRechnungsMailAdresse = standardRechnungsMailAdresse;
        KundeKey = key;
        // Not a constructor parameter, so every instance reports no fax.
        Fax = null;
    }

    public string FirstName { get; }
    public string LastName { get; }
    public string Telephone { get; }
    public string Fax { get; }
    public Company Company { get; }
    public string Nummer { get; }
    public KundeKey KundeKey { get; }

    public string GetStandardRechnungsEmailAdresse()
    {
        return _standardRechnungsMailAdresse;
    }
}
