namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus
{
    /// <summary>
    /// Describes the status of a item (e.g. the list for "Ticketzuordnung") in the "Ticketliste" 
    /// </summary>
    public enum TicketListStatusItemStatus
    {
        /// <summary>
        /// Item needs to retrieve data but doesn't give details about progress.
        /// </summary>
        IndeterminateRunning,

        /// <summary>
        /// Item could not retrieve the data.
        /// </summary>
        Failed,

        /// <summary>
        /// Item needs to retrieve data and gives details about progress.
        /// </summary>
        DeterminateRunning
    }
}
