namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;

/// <summary>Values the customer editor starts a new customer with.</summary>
public sealed class KundeBearbeitenPresets
{
    public string Email { get; set; }
}
