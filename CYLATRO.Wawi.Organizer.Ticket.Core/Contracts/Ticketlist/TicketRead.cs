namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>Read state a saved filter asks for.</summary>
    public enum TicketRead
    {
        Unbestimmt = 0,
        Read = 1,
        Unread = 2
    }
}
