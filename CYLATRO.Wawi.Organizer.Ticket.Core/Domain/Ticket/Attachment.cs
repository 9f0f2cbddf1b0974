namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A file sent with an answer to several tickets.</summary>
    public sealed class Attachment
    {
        public Attachment(AttachmentFile file)
        {
            File = file;
        }

        public AttachmentFile File { get; }
    }
}
