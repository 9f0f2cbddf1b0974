namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain
{
    /// <summary>Whether an answer address is known to reach its receiver; addresses typed in by a user are <see cref="None"/>.</summary>
    public enum Availability
    {
        None = 0,
    }
}
