/*
 * Typed int key; kMessageDraft reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class MessageDraftKey : SimpleIdentityKeyBase<MessageDraftKey>
    {
        public MessageDraftKey()
        {
        }

        public MessageDraftKey(int key) : base(key)
        {
        }

        public int kMessageDraft => Identifier;
    }
}
