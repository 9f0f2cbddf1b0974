namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>Whether a saved filter asks for tickets changed, or not changed, within its number of days.</summary>
    public enum ChangeDateDirection
    {
        Changed = 0,
        NotChanged = 1
    }
}
