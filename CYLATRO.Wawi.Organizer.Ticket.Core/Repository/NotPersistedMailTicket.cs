namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>The ticket a fetched mail should have opened: that one mail.</summary>
    public sealed class NotPersistedMailTicket
    {
        public NotPersistedMailTicket(NotPersistedMail message)
        {
            Messages = new[] { message };
        }

        public IReadOnlyList<NotPersistedMail> Messages { get; }
    }
}
