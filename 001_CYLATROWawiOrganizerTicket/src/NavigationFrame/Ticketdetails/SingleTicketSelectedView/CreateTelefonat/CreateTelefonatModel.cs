/*
 * Carries the key of the ticket a Telefonat is created for, and the factory takes that key from a
 * TicketForUi.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

internal sealed class CreateTelefonatModel
{
    #region constructors

    /// <summary>
    /// The key has no setter, so a model stays bound to the ticket it was built for.
    /// </summary>
    public CreateTelefonatModel(TicketKey key)
    {
        Key = key;
    }

    #endregion // constructors

    #region properties

    public TicketKey Key
    {
        get;
    }

    #endregion // properties
}

internal static class CreateTelefonatModelFactory
{
    internal static CreateTelefonatModel CreateFrom(TicketForUi ticket)
    {
        return new CreateTelefonatModel(ticket.Key);
    }
}
