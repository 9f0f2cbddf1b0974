/*
 * Holds what the address list needs from a ticket: whether a customer and a supplier are assigned,
 * their addresses, and the ticket's messages. The two computed properties find the newest message
 * by Erstelldatum.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;

using System.Collections.Generic;
using System.Linq;
using Core.Domain.Ticket;
using Data.Contracts.Keys.Ticketsystem;
using Core.Domain.Customer;

internal sealed class TicketMailadressesModel
{
    public TicketMailadressesModel(
        bool hatKunde,
        bool hatLieferant,
        IReadOnlyCollection<CustomerMailAdress> alleMailadressenDesKunden,
        string lieferantenMailAdresse,
        IReadOnlyCollection<TicketdetailsNachricht> nachrichten)
    {
        HatKunde = hatKunde;
        HatLieferant = hatLieferant;
        AlleMailadressenDesKunden = alleMailadressenDesKunden;
        LieferantenMailAdresse = lieferantenMailAdresse;
        Nachrichten = nachrichten;
    }

    public IReadOnlyCollection<TicketdetailsNachricht> Nachrichten { get; }
    public bool HatKunde { get; }

    public IReadOnlyCollection<CustomerMailAdress> AlleMailadressenDesKunden { get; }

    public string LieferantenMailAdresse { get; }

    public bool HatLieferant { get; }

    /// <summary>
    /// Sorts all messages again on every read, and First throws when there are no messages. The key
    /// is null if the newest message has no sender channel.
    /// </summary>
    public AntwortkanalKey NeuesteNachrichtAbsenderAntwortkanalKey => Nachrichten.OrderByDescending(x => x.Erstelldatum).First().AbsenderAntwortkanal?.Key;

    /// <summary>
    /// Keys of the newest message's reply-to channels, in their stored order. The list is empty
    /// when that message has none.
    /// </summary>
    public List<AntwortkanalKey> NeuesteNachrichtAntwortAnAntwortkanalKeys => Nachrichten.OrderByDescending(x => x.Erstelldatum).First()
        .AntwortAnResponseChannel.Select(x => x.Key).ToList();
}
