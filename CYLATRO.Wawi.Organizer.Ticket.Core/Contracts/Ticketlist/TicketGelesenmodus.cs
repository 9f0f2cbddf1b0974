namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>How the list decides whether a ticket counts as read.</summary>
    public enum TicketGelesenmodus
    {
        /// <summary>A ticket read by any user counts as read for everyone.</summary>
        Transparent = 0,

        /// <summary>Each user has their own read state.</summary>
        UmkehrungPerBenutzer = 1
    }
}
