/*
 * Holds SQL text that counts the rows with a given primary key in six document tables, each bound
 * through one parameter named by PkParam; a count of zero means no row carries that key.
 */
namespace CYLATRO.Wawi.Editors.Historie.Data;

internal static class DoesItExistQueries
{
    internal static readonly string PkParam = "pk";
    internal static readonly string AuftragExists = "SELECT COUNT(*) FROM Verkauf.tAuftrag WHERE kAuftrag = @pk";
    internal static readonly string RechnungExists = "SELECT COUNT(*) FROM Rechnung.tRechnung WHERE kRechnung = @pk";
    internal static readonly string RetoureExists = "SELECT COUNT(*) FROM dbo.tRMRetoure WHERE kRMRetoure = @pk";
    internal static readonly string LieferantenbestellungExists = "SELECT COUNT(*) FROM dbo.tLieferantenBestellung WHERE kLieferantenBestellung = @pk";
    internal static readonly string LieferscheinExists = "SELECT COUNT(*) FROM dbo.tLieferschein WHERE kLieferschein = @pk";
    internal static readonly string RechnungskorrekturExists = "SELECT COUNT(*) FROM dbo.tgutschrift WHERE kGutschrift = @pk";
}
