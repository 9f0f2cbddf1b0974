/*
 * Finds which business records each given message belongs to, matching on customer links and
 * supplier links, then stores those links. The method reads message text paired with a customer
 * key, and message text paired with a supplier key, from the message repository. It splits each
 * text into search terms and turns each term into one NachrichtKontakt. It passes these to the
 * record repository, which returns matches keyed by message. It then either saves the matches or
 * only marks the messages as processed. All of this runs on one batch connection.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Database;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Vorgangserkennung;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung
{
    internal class VorgangserkennungService : IVorgangserkennungService
    {
        private readonly IMessageRepository _messageRepository;
        private readonly IVorgaengeRepository _vorgaengeRepository;
        private readonly IVorgangserkennungSaveService _vorgangserkennungSaveService;

        public VorgangserkennungService(IMessageRepository messageRepository, IVorgaengeRepository vorgaengeRepository, IVorgangserkennungSaveService vorgangserkennungSaveService)
        {
            _messageRepository = messageRepository;
            _vorgaengeRepository = vorgaengeRepository;
            _vorgangserkennungSaveService = vorgangserkennungSaveService;
        }

        public async Task<HashSet<TicketItemKey>> AssociateVorgaengeAsync(IReadOnlyCollection<TicketItemKey> messageKeys)
        {
            // An empty input returns an empty set at once, so no connection is opened.
            if (messageKeys.IsEmpty())
            {
                return new HashSet<TicketItemKey>();
            }

            IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> vorgaengeForKunde;
            IDictionary<TicketItemKey, ISet<IVorgangsVerknuepfung>> vorgaengeForLieferant;

            // The repository reads and the save calls all share this one batch connection. The
            // using block disposes it on both exits: the early return and the normal end.
            using (var connection = DbConnectionManager.Current.GetDatabaseConnection().BeginBatch())
            {
                var kundenContracts = new List<NachrichtKontakt>();
                var lieferantenContracts = new List<NachrichtKontakt>();

                // The query starts here and is awaited in the foreach header.
                var vorgaengeQuery = _messageRepository.GetWortNachrichtKundePairsAsync(messageKeys, connection).ConfigureAwait(false);
                foreach (var contentsOfMessage in await vorgaengeQuery)
                {
                    // Each search term adds its own entry. A message with three terms gives three
                    // entries, all with the same message key and customer key.
                    MailContentParser.GetSearchTermsFromMessage(contentsOfMessage.MessageContent).ForEach(content =>
                    {
                        kundenContracts.Add(new NachrichtKontakt(contentsOfMessage.MessageKey, contentsOfMessage.KundeKey, content));
                    });
                }

                var vorgaengeLieferantenQuery = _messageRepository.GetWortNachrichtLieferantPairsAsync(messageKeys, connection).ConfigureAwait(false);
                foreach (var contentsOfMessage in await vorgaengeLieferantenQuery)
                {
                    MailContentParser.GetSearchTermsFromMessage(contentsOfMessage.MessageContent).ForEach(content =>
                    {
                        lieferantenContracts.Add(new NachrichtKontakt(contentsOfMessage.MessageKey, contentsOfMessage.LieferantKey, content));
                    });
                }

                vorgaengeForKunde = await _vorgaengeRepository.GetVorgaengeForKundeAsync(kundenContracts, connection).ConfigureAwait(false);
                vorgaengeForLieferant = await _vorgaengeRepository.GetVorgaengeForLieferantByAsync(lieferantenContracts, connection).ConfigureAwait(false);

                // When neither lookup found anything, SaveAsync is skipped and the messages are
                // only marked as processed.
                if (vorgaengeForKunde.IsEmpty() && vorgaengeForLieferant.IsEmpty())
                {
                    await _vorgangserkennungSaveService.MarkVorgangserkennungGelaufenAsync(messageKeys, connection).ConfigureAwait(false);
                    return new HashSet<TicketItemKey>();
                }

                await _vorgangserkennungSaveService.SaveAsync(messageKeys, vorgaengeForKunde, vorgaengeForLieferant, connection).ConfigureAwait(false);
            }

            // The dictionaries are declared outside the using block so they can still be read
            // here, after the connection is disposed.
            var markedIds = new HashSet<TicketItemKey>();

            // Only keys from the input are returned. For inputs A, B and C, with A matched by
            // customer and C matched by supplier, the result is {A, C}.
            foreach (var messagekey in messageKeys)
            {
                if (vorgaengeForKunde.ContainsKey(messagekey))
                    markedIds.Add(messagekey);
                else if (vorgaengeForLieferant.ContainsKey(messagekey))
                    markedIds.Add(messagekey);
            }

            return markedIds;
        }
    }
}
