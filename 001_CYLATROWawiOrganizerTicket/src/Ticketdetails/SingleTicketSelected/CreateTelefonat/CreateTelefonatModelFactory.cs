namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

/// <summary>Erstellt Telefonat Ansicht Models aus anderen Modellen</summary>
static class CreateTelefonatModelFactory
{
    /// <summary>Erstellt ein Telefonat Model aus den TicketDaten</summary>
    internal static CreateTelefonatModel CreateFrom(TicketForUi ticket)
    {
        // Only the ticket key is carried over, and all other ticket data is ignored.
        return new(ticket.Key);
    }
}
