namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>The column the ticket list is sorted by.</summary>
    public enum SortingColumn
    {
        /// <summary>Date of the newest message.</summary>
        Received = 0,
        TicketNr = 1,
        Status = 2
    }
}
