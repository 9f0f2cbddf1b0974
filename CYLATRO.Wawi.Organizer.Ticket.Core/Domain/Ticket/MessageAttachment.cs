using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>An attachment of a message (Ticketsystem.tNachrichtAnhang) with its release state.</summary>
    public sealed class MessageAttachment
    {
        public MessageAttachment(bool istFreigegeben, FreigabeStatus freigabeStatus, NachrichtAnhangKey attachmentKey, AttachmentFile file)
        {
            IstFreigegeben = istFreigegeben;
            FreigabeStatus = freigabeStatus;
            AttachmentKey = attachmentKey;
            File = file;
        }

        /// <summary>True when the attachment opens without asking.</summary>
        public bool IstFreigegeben { get; }

        public FreigabeStatus FreigabeStatus { get; }

        public NachrichtAnhangKey AttachmentKey { get; }

        public AttachmentFile File { get; }
    }
}
