/*
 * Reads suppliers from dbo.tLieferant into LieferantModel, by key list, all, a search text or the
 * supplier number. Every query shares one column list and row mapper, and each returns at most
 * 1000 rows because of the TOP clause.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant
{
    /// <summary>Reads the Wawi's suppliers (dbo.tLieferant) for tickets.</summary>
    public static class LieferantenService
    {
        /// <summary>
        /// Each caller appends its own condition after WHERE, and optionally an ORDER BY.
        /// </summary>
        internal const string SelectSql = @"SELECT TOP (1000) kLieferant, cLiefNr, cFirma, cKontakt, cTelZentralle, cFax, cEMail, cStrasse, cOrt, cPLZ
FROM dbo.tLieferant WHERE ";

        public static IEnumerable<LieferantModel> Get(IEnumerable<LieferantKey> lieferantKeys)
        {
            // Null and new keys are dropped and duplicates removed; with none left, an empty list
            // is returned without a query.
            var keys = lieferantKeys.Where(x => x is not null && !x.IsNew()).Select(x => x.Identifier).Distinct().ToList();
            // The identifiers go to the database as one parameter that STRING_SPLIT cuts at
            // commas; this query has no ORDER BY.
            return keys.Count == 0
                ? new List<LieferantModel>()
                : TicketsystemDatabase.Query(SelectSql + "kLieferant IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kLieferanten, ','))", Read,
                    ("@kLieferanten", TicketsystemDatabase.IdList(keys)));
        }

        /// <summary>
        /// The "1 = 1" only completes the WHERE of the shared query; the result is ordered by
        /// supplier number.
        /// </summary>
        public static IEnumerable<LieferantModel> GetAll() => TicketsystemDatabase.Query(SelectSql + "1 = 1 ORDER BY cLiefNr", Read);

        /// <summary>Suppliers whose number, company, contact or mail address contains the text.</summary>
        public static IEnumerable<LieferantModel> GetByFilterString(string filterString) =>
            string.IsNullOrWhiteSpace(filterString)
                ? GetAll()
                : TicketsystemDatabase.Query(SelectSql + "(cLiefNr LIKE @cFilter OR cFirma LIKE @cFilter OR cKontakt LIKE @cFilter OR cEMail LIKE @cFilter) ORDER BY cLiefNr",
                    Read, ("@cFilter", "%" + filterString.Trim() + "%"));

        /// <summary>The supplier with exactly this supplier number, or null.</summary>
        public static LieferantModel GetById(string lieferantennummer) =>
            string.IsNullOrWhiteSpace(lieferantennummer)
                ? null
                : TicketsystemDatabase.Query(SelectSql + "cLiefNr = @cLiefNr", Read, ("@cLiefNr", lieferantennummer.Trim())).FirstOrDefault();

        /// <summary>
        /// Column cKontakt becomes the last name and the first name stays null; firm, street, city
        /// and postal code form the Company.
        /// </summary>
        private static LieferantModel Read(IDataRecord r) =>
            new LieferantModel(new LieferantKey(r.GetInt("kLieferant")), null, r.GetString("cKontakt"), r.GetString("cEMail"),
                r.GetString("cTelZentralle"), r.GetString("cFax"), new Company(r.GetString("cFirma"), r.GetString("cStrasse"), r.GetString("cOrt"), r.GetString("cPLZ")),
                r.GetString("cLiefNr"));
    }
}
