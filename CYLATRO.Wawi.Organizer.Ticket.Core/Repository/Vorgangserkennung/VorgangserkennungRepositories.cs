/*
 * Finds, per message, the record numbers stored for the message's customer or supplier that equal
 * one of its search terms, and stores each match as a message-to-record link. VorgaengeRepository
 * runs one query per contact and groups the hits by message key; SaveAsync takes its customer and
 * supplier dictionaries, writes every link not yet stored and then flags the messages as searched.
 * The flag goes to every key in messageKeys, so messages without any hit are flagged too.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Database;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Vorgangserkennung
{
    public interface IVorgaengeRepository
    {
        Task<IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>>> GetVorgaengeForKundeAsync(IList<NachrichtKontakt> nachrichtKontakte, IDatabaseConnection connection);

        Task<IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>>> GetVorgaengeForLieferantByAsync(IList<NachrichtKontakt> nachrichtKontakte, IDatabaseConnection connection);
    }

    public interface IVorgangserkennungSaveService
    {
        Task MarkVorgangserkennungGelaufenAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection);

        Task SaveAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> vorgaengeForKunde,
            IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> vorgaengeForLieferant, IDatabaseConnection connection);
    }

    /// <summary>Looks the search terms up among the record numbers of the message's customer or supplier (Ticketsystem.tVorgangsnummer).</summary>
    public sealed class VorgaengeRepository : IVorgaengeRepository
    {
        /// <summary>
        /// Only contacts with a customer are queried, against the kKunde column with the customer's
        /// identifier; the supplier method mirrors this with kLieferant.
        /// </summary>
        public Task<IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>>> GetVorgaengeForKundeAsync(IList<NachrichtKontakt> nachrichtKontakte, IDatabaseConnection connection) =>
            Task.Run(() => Find(nachrichtKontakte.Where(k => k.Kunde != null), "kKunde", k => k.Kunde.Identifier, connection));

        public Task<IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>>> GetVorgaengeForLieferantByAsync(IList<NachrichtKontakt> nachrichtKontakte, IDatabaseConnection connection) =>
            Task.Run(() => Find(nachrichtKontakte.Where(k => k.Lieferant != null), "kLieferant", k => k.Lieferant.Identifier, connection));

        private static IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> Find(IEnumerable<NachrichtKontakt> kontakte, string contactColumn,
            Func<NachrichtKontakt, int> contact, IDatabaseConnection connection)
        {
            // Holds only messages with at least one hit; a message whose terms found nothing is
            // absent rather than mapped to an empty set.
            var result = new Dictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>>();
            foreach (var kontakt in kontakte)
            {
                // contactColumn is written into the SQL text, while the search term and the
                // contact key go in as parameters; one round trip per contact.
                var found = TicketsystemDatabase.Query(connection, null,
                    $"SELECT nVorgangsTyp, cVorgangId, cNummer FROM Ticketsystem.tVorgangsnummer WHERE cNummer = @cNummer AND {contactColumn} = @kKontakt",
                    r => (IVorgangsVerknuepfung)new VorgangsVerknuepfung((VorgangsTyp)r.GetInt("nVorgangsTyp"), r.GetString("cVorgangId"), r.GetString("cNummer")),
                    ("@cNummer", kontakt.Suchbegriff), ("@kKontakt", contact(kontakt)));
                if (found.Count == 0)
                {
                    continue;
                }

                // Several contacts can share a MessageKey; e.g. two search terms of message 5
                // finding records A and B both end in message 5's one set, and whether a repeated
                // A collapses depends on the link type's equality.
                if (!result.TryGetValue(kontakt.MessageKey, out var links))
                {
                    result[kontakt.MessageKey] = links = new HashSet<IVorgangsVerknuepfung>();
                }

                links.UnionWith(found);
            }

            return result;
        }
    }

    /// <summary>Stores the links found (Ticketsystem.tNachrichtVorgang) and marks the messages as searched.</summary>
    public sealed class VorgangserkennungSaveService : IVorgangserkennungSaveService
    {
        /// <summary>
        /// All keys go in one comma-separated string from IdList that STRING_SPLIT breaks apart on
        /// the server, so a single statement flags any number of messages.
        /// </summary>
        public Task MarkVorgangserkennungGelaufenAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection) =>
            Task.Run(() => TicketsystemDatabase.Execute(connection, null,
                "UPDATE Ticketsystem.tNachricht SET nVorgangserkennungGelaufen = 1 WHERE kNachricht IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kNachrichten, ','))",
                ("@kNachrichten", TicketsystemDatabase.IdList(messageKeys.Select(k => k.Identifier)))));

        public async Task SaveAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> vorgaengeForKunde,
            IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> vorgaengeForLieferant, IDatabaseConnection connection)
        {
            // Customer and supplier links are written alike; a link found through both, or already
            // stored, is inserted once thanks to the IF NOT EXISTS check on message, type and
            // record id.
            foreach (var (messageKey, links) in vorgaengeForKunde.Concat(vorgaengeForLieferant))
            {
                foreach (var link in links)
                {
                    TicketsystemDatabase.Execute(connection, null, @"IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tNachrichtVorgang WHERE kNachricht = @kNachricht AND nVorgangsTyp = @nVorgangsTyp AND cVorgangId = @cVorgangId)
INSERT INTO Ticketsystem.tNachrichtVorgang (kNachricht, nVorgangsTyp, cVorgangId) VALUES (@kNachricht, @nVorgangsTyp, @cVorgangId);",
                        ("@kNachricht", messageKey.Identifier), ("@nVorgangsTyp", (int)link.Typ), ("@cVorgangId", link.Id));
                }
            }

            // Flagging runs only after every insert; if one throws, none of the messages gets
            // flagged.
            await MarkVorgangserkennungGelaufenAsync(messageKeys, connection).ConfigureAwait(false);
        }
    }
}
