namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain
{
    /// <summary>Whether a mailbox receives (IMAP, POP3) or sends (SMTP) mail.</summary>
    public enum PostfachTyp
    {
        Eingangspostfach = 0,
        Ausgangspostfach = 1,
    }
}
