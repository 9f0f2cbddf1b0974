/*
 * Read-only view of a contact person: its own key, the key of the customer it belongs to, and the
 * name and contact fields; AnsprechpartnerDto is the settable implementation.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

/// <summary>
/// A contact person of a customer.
/// </summary>
public interface IAnsprechpartner
{
    AnsprechpartnerKey AnsprechpartnerKey { get; }

    KundeKey KundeKey { get; }

    string Anrede { get; }

    string Vorname { get; }

    string Nachname { get; }

    string Abteilung { get; }

    string Telefon { get; }

    string Mobil { get; }

    string Fax { get; }

    string Email { get; }
}
