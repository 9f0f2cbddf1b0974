namespace CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations
{
    /// <summary>Priority of a ticket (Ticketsystem.tTicket.nPrioritaet, a tinyint). <see cref="NA"/> is "not set" and is not offered as a choice.</summary>
    public enum TicketPriority : byte
    {
        NA = 0,
        Low = 1,
        Normal = 2,
        High = 3
    }
}
