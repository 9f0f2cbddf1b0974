/*
 * Checks DoesItExistService, which counts a document's row by key through a connection supplied by
 * a factory. Each document kind maps to its own table and key column, a count of 1 reads as
 * existing and 0 as missing, and a null key returns false without running a query.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Data;

namespace CYLATRO.Wawi.Editors.Tests;

public class ExistenceCheckTests
{
    [Fact]
    public void Before_a_document_opens_its_row_is_counted_by_key_in_the_documents_table()
    {
        // This connection answers every command with a count of 1.
        var found = new FakeConnection { Respond = _ => 1 };
        var service = new DoesItExistService(() => found);

        Assert.True(service.AuftragExists(new VerkaufAuftragKey(5)));
        Assert.True(service.RechnungExists(new RechnungKey(6)));
        Assert.True(service.RetoureExists(new RetoureKey(7)));
        Assert.True(service.LieferscheinExists(new LieferscheinKey(8)));
        Assert.True(service.RechnungskorrekturExists(new RechnungskorrekturKey(9)));
        Assert.True(service.LieferantenbestellungExists(new LieferantenBestellungKey(10)));
        // Seven executed commands are expected below for the seven calls with a key, so the null
        // key issues no query.
        Assert.False(service.AuftragExists(null));
        var missing = new FakeConnection { Respond = _ => 0 };
        Assert.False(new DoesItExistService(() => missing).RetoureExists(new RetoureKey(7)));

        // Each query takes its key as the single @pk parameter; the (object) cast on the last
        // value makes the expected tuples' third element object so they compare with the recorded
        // parameter values.
        Assert.Equal(
        [
            ("SELECT COUNT(*) FROM Verkauf.tAuftrag WHERE kAuftrag = @pk", "@pk", 5),
            ("SELECT COUNT(*) FROM Rechnung.tRechnung WHERE kRechnung = @pk", "@pk", 6),
            ("SELECT COUNT(*) FROM dbo.tRMRetoure WHERE kRMRetoure = @pk", "@pk", 7),
            ("SELECT COUNT(*) FROM dbo.tLieferschein WHERE kLieferschein = @pk", "@pk", 8),
            ("SELECT COUNT(*) FROM dbo.tgutschrift WHERE kGutschrift = @pk", "@pk", 9),
            ("SELECT COUNT(*) FROM dbo.tLieferantenBestellung WHERE kLieferantenBestellung = @pk", "@pk", 10),
            ("SELECT COUNT(*) FROM dbo.tRMRetoure WHERE kRMRetoure = @pk", "@pk", (object)7)
        ], found.Executed.Concat(missing.Executed).Select(e => (e.Text, e.Parameters.Single().Key, e.Parameters.Single().Value)));
    }
}
