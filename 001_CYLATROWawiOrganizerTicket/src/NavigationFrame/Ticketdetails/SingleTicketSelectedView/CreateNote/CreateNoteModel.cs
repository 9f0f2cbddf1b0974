/*
 * Carries the key of the ticket a note is written for, and the factory takes that key from the
 * selected TicketForUi.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;

internal sealed class CreateNoteModel
{
    #region constructors

    /// <summary>
    /// The key is set once here and has no setter, so a model stays bound to one ticket.
    /// </summary>
    public CreateNoteModel(TicketKey key)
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

internal static class CreateNoteModelFactory
{
    internal static CreateNoteModel CreateFrom(TicketForUi currentSelectedTicket)
    {
        return new CreateNoteModel(currentSelectedTicket.Key);
    }
}
