using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Data;

namespace CYLATRO.Wawi.Editors.Tests;

public class ExistenceCheckTests
{
    [Fact]
    public void Before_a_document_opens_its_row_is_counted_by_key_in_the_documents_table()
    {
        var executed = new List<(string Sql, string Parameter, object Value)>();
        var service = new DoesItExistService(() => Connection(executed, 1));

        Assert.True(service.AuftragExists(new VerkaufAuftragKey(5)));
        Assert.True(service.RechnungExists(new RechnungKey(6)));
        Assert.True(service.RetoureExists(new RetoureKey(7)));
        Assert.True(service.LieferscheinExists(new LieferscheinKey(8)));
        Assert.True(service.RechnungskorrekturExists(new RechnungskorrekturKey(9)));
        Assert.True(service.LieferantenbestellungExists(new LieferantenBestellungKey(10)));
        Assert.False(service.AuftragExists(null));
        Assert.False(new DoesItExistService(() => Connection(executed, 0)).RetoureExists(new RetoureKey(7)));

        Assert.Equal(
        [
            ("SELECT COUNT(*) FROM Verkauf.tAuftrag WHERE kAuftrag = @pk", "@pk", 5),
            ("SELECT COUNT(*) FROM Rechnung.tRechnung WHERE kRechnung = @pk", "@pk", 6),
            ("SELECT COUNT(*) FROM dbo.tRMRetoure WHERE kRMRetoure = @pk", "@pk", 7),
            ("SELECT COUNT(*) FROM dbo.tLieferschein WHERE kLieferschein = @pk", "@pk", 8),
            ("SELECT COUNT(*) FROM dbo.tgutschrift WHERE kGutschrift = @pk", "@pk", 9),
            ("SELECT COUNT(*) FROM dbo.tLieferantenBestellung WHERE kLieferantenBestellung = @pk", "@pk", 10),
            ("SELECT COUNT(*) FROM dbo.tRMRetoure WHERE kRMRetoure = @pk", "@pk", (object)7)
        ], executed);
    }

    /// <summary>
    /// An open connection whose commands record their SQL and parameter and count the given number of rows.
    /// </summary>
    private static IDbConnection Connection(List<(string, string, object)> executed, int count)
    {
        var values = new Dictionary<string, object> { ["Parameters"] = new ParameterList() };
        var (command, _) = Fake<IDbCommand>.Create((name, args) =>
        {
            switch (name)
            {
                case "CreateParameter":
                    return new System.Data.SqlClient.SqlParameter();
                case "ExecuteScalar":
                    var parameter = (IDataParameter)((ParameterList)values["Parameters"]).Single();
                    executed.Add(((string)values["CommandText"], parameter.ParameterName, parameter.Value));
                    return count;
            }

            if (name.StartsWith("set_"))
            {
                values[name[4..]] = args[0];
                return null;
            }

            return name.StartsWith("get_") ? values.GetValueOrDefault(name[4..]) : null;
        });
        return Fake<IDbConnection>.Create((name, _) => name switch
        {
            "get_State" => ConnectionState.Open,
            "get_ConnectionString" => "fake",
            "CreateCommand" => command,
            _ => null
        }).Object;
    }

    private sealed class ParameterList : List<object>, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get => this[IndexOf(parameterName)];
            set => this[IndexOf(parameterName)] = value;
        }

        public bool Contains(string parameterName) => IndexOf(parameterName) >= 0;

        public int IndexOf(string parameterName) => FindIndex(x => ((IDataParameter)x).ParameterName == parameterName);

        public void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
    }
}
