/*
 * An immutable snapshot of one ticket's header data: key, customer, supplier, agent, priority,
 * status key, messages and groups. All values are fixed at construction, so reflecting a ticket
 * change means building a new instance through TicketInformationsModelFactory. Customer, supplier
 * and agent may be null, and the Hat… properties report whether each one is present.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

internal sealed class TicketInformationsModel
{
    public TicketInformationsModel(TicketKey key, IKontaktModel? kunde, IKontaktModel? lieferant, Benutzer? bearbeiter, TicketPriority prioritaet, StatusKey statusKey, IReadOnlyCollection<Nachricht> nachrichten, IReadOnlyCollection<Gruppe> gruppen)
    {
        Key = key;
        Kunde = kunde;
        Lieferant = lieferant;
        Bearbeiter = bearbeiter;
        Prioritaet = prioritaet;
        StatusKey = statusKey;
        Nachrichten = nachrichten;
        Gruppen = gruppen;
    }

    public TicketKey Key { get; }

    public IKontaktModel? Kunde { get; }

    public IKontaktModel? Lieferant { get; }

    public Benutzer? Bearbeiter { get; }

    public TicketPriority Prioritaet { get; }

    public StatusKey StatusKey { get; }

    public IReadOnlyCollection<Nachricht> Nachrichten { get; }

    public IReadOnlyCollection<Gruppe> Gruppen { get; }

    /// <summary>
    /// The three Hat flags test the same nullable references the model stores, so each flag stays
    /// consistent with its property. For example, a model built with a null supplier reports
    /// HatLieferant as false.
    /// </summary>
    public bool HatLieferant => !(Lieferant is null);

    public bool HatBearbeiter => Bearbeiter is not null;

    public bool HatKunde => !(Kunde is null);
}
