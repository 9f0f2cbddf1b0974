/*
 * Typed int key; kTelefonatDraftAttachment reads Identifier, and the parameterless constructor
 * leaves it 0, so IsNew returns true for it.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class TelefonatDraftAttachmentKey : SimpleIdentityKeyBase<TelefonatDraftAttachmentKey>
    {
        public TelefonatDraftAttachmentKey()
        {
        }

        public TelefonatDraftAttachmentKey(int key) : base(key)
        {
        }

        public int kTelefonatDraftAttachment => Identifier;
    }
}
