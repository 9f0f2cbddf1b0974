namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;

/// <summary>
///   Diese Klasse stellt die benötigten Daten zur Erstellung eines Telefonats bereit.
/// </summary>
/// <param name="key">Schlüssel des ausgewählten Tickets.</param>
internal sealed class CreateTelefonatModel(TicketKey key)
{
    /// <summary>
    ///   Ruft den Schlüssel des aktuell ausgewählten Tickets ab.
    /// </summary>
    public TicketKey Key { get; } = key;
}
