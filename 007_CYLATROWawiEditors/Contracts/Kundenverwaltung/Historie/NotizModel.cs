using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// A user note of a customer or order (tNotiz); Id 0 is a note not stored yet.
/// </summary>
public class NotizModel
{
    public int Id { get; set; }

    public string Text { get; set; }

    public DateTime? Erstellt { get; set; }

    public BenutzerKey BenutzerKey { get; set; }

    public string Benutzername { get; set; }
}
