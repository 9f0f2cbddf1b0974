/*
 * Pairs the key of a note's attachment link row with the file it refers to; both are set once and
 * never change.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A file attached to a note.</summary>
    public sealed class NoteAttachment
    {
        public NoteAttachment(NotizAnhangKey key, AttachmentFile file)
        {
            Key = key;
            File = file;
        }

        public NotizAnhangKey Key { get; }

        public AttachmentFile File { get; }
    }
}
