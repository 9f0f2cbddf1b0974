/*
 * Pairs one file of a note draft with its key and path; DraftService builds the key from the
 * file's kDatei and saves the file held by the wrapped NoteAttachment.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>A file of a note's draft.</summary>
    public sealed class NoteDraftAttachment
    {
        public NoteDraftAttachment(NoteDraftAttachmentKey key, string path, NoteAttachment attachment)
        {
            Key = key;
            Path = path;
            Attachment = attachment;
        }

        public NoteDraftAttachmentKey Key { get; }

        public string Path { get; }

        public NoteAttachment Attachment { get; }
    }
}
