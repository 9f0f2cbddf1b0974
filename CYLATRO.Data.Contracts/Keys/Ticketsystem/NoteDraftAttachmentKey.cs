/*
 * Typed int key; kNoteDraftAttachment reads Identifier, and the parameterless constructor leaves
 * it 0, so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class NoteDraftAttachmentKey : SimpleIdentityKeyBase<NoteDraftAttachmentKey>
    {
        public NoteDraftAttachmentKey()
        {
        }

        public NoteDraftAttachmentKey(int key) : base(key)
        {
        }

        public int kNoteDraftAttachment => Identifier;
    }
}
