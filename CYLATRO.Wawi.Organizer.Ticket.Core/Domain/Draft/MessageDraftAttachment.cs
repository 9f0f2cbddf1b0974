/*
 * Pairs one file of a mail draft with its draft attachment key and name; DraftService builds the
 * key from the stored file's kDatei and the name from the file's Name.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>A file of an answer's draft.</summary>
    public sealed class MessageDraftAttachment
    {
        public MessageDraftAttachment(MessageDraftAttachmentKey key, string name, MessageAttachment attachment)
        {
            Key = key;
            Name = name;
            Attachment = attachment;
        }

        public MessageDraftAttachmentKey Key { get; }

        public string Name { get; }

        public MessageAttachment Attachment { get; }
    }
}
