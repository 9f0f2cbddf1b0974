namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    /// <summary>
    /// Publikationsnachricht an alle Zuhörer, dass ein Ticket bearbeitet worden ist.
    /// </summary>
    public sealed class TicketEditedThroughDialogMessage
    {
        /// <summary>
        /// Only this assembly can create the message, because TicketChangeData is internal.
        /// </summary>
        internal TicketEditedThroughDialogMessage(TicketChangeData ticketChangeSet)
        {
            TicketChangeSet = ticketChangeSet;
        }
    
        internal TicketChangeData TicketChangeSet { get; }
    }
}
