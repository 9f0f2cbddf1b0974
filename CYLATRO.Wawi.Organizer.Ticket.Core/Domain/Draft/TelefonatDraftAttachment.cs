/*
 * Pairs one file of a phone call draft with its key and path; the key comes from the file's
 * kDatei, and saving stores the file held by the wrapped TelefonatAttachment.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>A file of a phone call's draft.</summary>
    public sealed class TelefonatDraftAttachment
    {
        public TelefonatDraftAttachment(TelefonatDraftAttachmentKey key, string path, TelefonatAttachment attachment)
        {
            Key = key;
            Path = path;
            Attachment = attachment;
        }

        public TelefonatDraftAttachmentKey Key { get; }

        public string Path { get; }

        public TelefonatAttachment Attachment { get; }
    }
}
