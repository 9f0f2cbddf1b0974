/*
 * Loads customers for a ticket's contact data. SelectSql supplies the columns and the join to the
 * standard billing address, and each method appends its own WHERE condition and order. Every row
 * is mapped through Read into a CustomerModel. GetCustomers adds a second query that attaches each
 * customer's non-empty mail addresses, and GetCustomer builds on it.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer
{
    /// <summary>Reads customers from dbo.tKunde and their standard billing address in dbo.tAdresse.</summary>
    public sealed class CustomerService : ICustomerService
    {
        /// <summary>
        /// The text ends in WHERE so callers append a condition. TOP (1000) caps every lookup,
        /// GetAll and filter searches included. The LEFT JOIN keeps customers that have no standard
        /// billing address (nTyp 1, nStandard 1).
        /// </summary>
        internal const string SelectSql = @"SELECT TOP (1000) k.kKunde, k.cKundenNr, a.cFirma, a.cVorname, a.cName, a.cTel, a.cFax, a.cMail, a.cStrasse, a.cOrt, a.cPLZ
FROM dbo.tKunde k LEFT JOIN dbo.tAdresse a ON a.kKunde = k.kKunde AND a.nStandard = 1 AND a.nTyp = 1
WHERE ";

        /// <summary>
        /// A null or new key returns null without a query; otherwise at most one customer comes
        /// back, with its mail addresses loaded.
        /// </summary>
        public CustomerModel GetCustomer(KundeKey kundeKey) =>
            kundeKey is null || kundeKey.IsNew() ? null : GetCustomers(new[] { kundeKey }).SingleOrDefault();

        /// <summary>
        /// Matches the trimmed customer number exactly, so " 4711 " finds "4711"; blank input
        /// returns null. Mail addresses are not loaded on this path.
        /// </summary>
        public CustomerModel GetCustomerById(string kundennummer) =>
            string.IsNullOrWhiteSpace(kundennummer)
                ? null
                : TicketsystemDatabase.Query(SelectSql + "k.cKundenNr = @cKundenNr", Read, ("@cKundenNr", kundennummer.Trim())).FirstOrDefault();

        /// <summary>
        /// Ordering by nTyp, then nStandard descending, puts each kind's standard address first,
        /// which is the order the aggregate's FirstOrDefault fallbacks search in.
        /// </summary>
        internal const string SelectMailAddressesSql = @"SELECT kKunde, cMail, nTyp, nStandard FROM dbo.tAdresse
WHERE kKunde IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kKunden, ',')) AND ISNULL(cMail, '') <> '' ORDER BY kKunde, nTyp, nStandard DESC";

        /// <summary>The customers with the mail addresses of all their addresses.</summary>
        public IEnumerable<CustomerModel> GetCustomers(IEnumerable<KundeKey> kundeKeys)
        {
            var keys = kundeKeys.Where(x => x is not null && !x.IsNew()).Select(x => x.Identifier).Distinct().ToList();
            // Null and new keys are dropped and duplicates removed, so an input made only of such
            // keys returns an empty list without a query.
            if (keys.Count == 0)
            {
                return new List<CustomerModel>();
            }

            var customers = TicketsystemDatabase.Query(SelectSql + "k.kKunde IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kKunden, ','))", Read,
                ("@kKunden", TicketsystemDatabase.IdList(keys)));
            // The dictionary holds the same model objects as the returned list, so mails added
            // through it show up in the result. Mail rows of customers the first query did not
            // return are skipped.
            var byKey = customers.ToDictionary(c => c.KundeKey.Identifier);
            foreach (var (kunde, mail) in TicketsystemDatabase.Query(SelectMailAddressesSql, r => (r.GetInt("kKunde"),
                         new CustomerMailAdress(r.GetString("cMail"), ToAdressTyp(r.GetInt("nTyp")), r.GetBool("nStandard"))),
                         ("@kKunden", TicketsystemDatabase.IdList(keys))))
            {
                if (byKey.TryGetValue(kunde, out var customer))
                {
                    customer.MailAddressesAggregate.AddMailAddress(mail);
                }
            }

            return customers;
        }

        /// <summary>dbo.tAdresse.nTyp: 1 billing, 2 delivery, other kinds of address.</summary>
        internal static CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects.AdressTyp ToAdressTyp(int nTyp) => nTyp switch
        {
            1 => CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects.AdressTyp.Rechnungsadresse,
            2 => CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects.AdressTyp.Lieferadresse,
            _ => CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects.AdressTyp.Sonstige,
        };

        public IEnumerable<CustomerModel> GetAll() => TicketsystemDatabase.Query(SelectSql + "1 = 1 ORDER BY k.cKundenNr", Read);

        /// <summary>
        /// Blank text lists all customers. Other text is trimmed and wrapped in %, so "mül" matches
        /// any number, company, first name, name or mail that contains it.
        /// </summary>
        public IEnumerable<CustomerModel> GetByFilterString(string filterString) =>
            string.IsNullOrWhiteSpace(filterString)
                ? GetAll()
                : TicketsystemDatabase.Query(SelectSql + @"(k.cKundenNr LIKE @cFilter OR a.cFirma LIKE @cFilter OR a.cVorname LIKE @cFilter
    OR a.cName LIKE @cFilter OR a.cMail LIKE @cFilter) ORDER BY k.cKundenNr", Read, ("@cFilter", "%" + filterString.Trim() + "%"));

        private static CustomerModel Read(IDataRecord r) =>
            new CustomerModel(new KundeKey(r.GetInt("kKunde")), r.GetString("cVorname"), r.GetString("cName"), r.GetString("cMail"),
                r.GetString("cTel"), r.GetString("cFax"), new Company(r.GetString("cFirma"), r.GetString("cStrasse"), r.GetString("cOrt"), r.GetString("cPLZ")),
                r.GetString("cKundenNr"));
    }
}
