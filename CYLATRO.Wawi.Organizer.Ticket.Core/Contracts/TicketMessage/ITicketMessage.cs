namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketMessage
{
    /// <summary>A mail as the export of mails that could not be saved lists it.</summary>
    public interface ITicketMessage
    {
        string SubjectText { get; }

        DateTime ReceiveDate { get; }

        string Absender { get; }
    }
}
