using System.Globalization;
using CYLATRO.Data.Contracts.Gateways.NummernkreiseVerwaltung;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Data.DataGateway.Gateways.NummernkreiseVerwaltung
{
    /// <summary>
    /// The ticket number range of each company in Ticketsystem.tNummernkreis (script Sql/TicketDialoge.sql): prefix, last
    /// number taken and digit count; a company without a row starts at "T" with six digits. Taking a number raises the
    /// last number under an update lock, so two users never get the same one.
    /// </summary>
    public class NummernkreiseGateway : INummernkreiseGateway
    {
        internal const string NextNumberSql = @"SET NOCOUNT ON;
IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tNummernkreis WITH (UPDLOCK, HOLDLOCK) WHERE kFirma = @kFirma)
    INSERT INTO Ticketsystem.tNummernkreis (kFirma, cPraefix, nLetzteNummer, nStellen) VALUES (@kFirma, N'T', 0, 6);
UPDATE Ticketsystem.tNummernkreis SET nLetzteNummer = nLetzteNummer + 1
OUTPUT inserted.cPraefix, inserted.nLetzteNummer, inserted.nStellen
WHERE kFirma = @kFirma;";

        internal const string PreviewSql = @"SELECT ISNULL(MAX(cPraefix), N'T') AS cPraefix, ISNULL(MAX(nLetzteNummer), 0) + 1 AS nLetzteNummer, ISNULL(MAX(nStellen), 6) AS nStellen
FROM Ticketsystem.tNummernkreis WHERE kFirma = @kFirma";

        public string GetNextTicketNumber(FirmaKey firmaKey, bool nurVorschau)
        {
            using var connection = TicketsystemDatabase.Open();
            return TicketsystemDatabase.Query(connection, null, nurVorschau ? PreviewSql : NextNumberSql,
                r => Format(r.GetString("cPraefix"), r.GetInt("nLetzteNummer"), r.GetInt("nStellen")),
                ("@kFirma", firmaKey?.Identifier ?? 0)).Single();
        }

        private static string Format(string praefix, int nummer, int stellen) =>
            praefix + nummer.ToString(CultureInfo.InvariantCulture).PadLeft(stellen, '0');
    }
}
