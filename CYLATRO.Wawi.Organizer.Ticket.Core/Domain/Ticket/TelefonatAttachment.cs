/*
 * Pairs the key of a phone call's attachment link row with the file it refers to; both are set
 * once and never change.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A file attached to a phone call.</summary>
    public sealed class TelefonatAttachment
    {
        public TelefonatAttachment(TelefonatAnhangKey key, AttachmentFile file)
        {
            Key = key;
            File = file;
        }

        public TelefonatAnhangKey Key { get; }

        public AttachmentFile File { get; }
    }
}
