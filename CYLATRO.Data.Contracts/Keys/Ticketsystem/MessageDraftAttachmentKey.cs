/*
 * Typed int key; kMessageDraftAttachment reads Identifier, and the parameterless constructor
 * leaves it 0, so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class MessageDraftAttachmentKey : SimpleIdentityKeyBase<MessageDraftAttachmentKey>
    {
        public MessageDraftAttachmentKey()
        {
        }

        public MessageDraftAttachmentKey(int key) : base(key)
        {
        }

        public int kMessageDraftAttachment => Identifier;
    }
}
