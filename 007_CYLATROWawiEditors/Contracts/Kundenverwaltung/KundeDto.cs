using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.Repository;

/// <summary>
/// A customer with the own company it belongs to (null when none is set).
/// </summary>
public class KundeDto
{
    public KundeKey KundeKey { get; set; }

    public FirmaKey? KundeVonFirma { get; set; }
}
