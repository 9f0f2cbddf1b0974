/*
 * Typed int key; kTelefonatDraft reads Identifier, and the parameterless constructor leaves it 0,
 * so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class TelefonatDraftKey : SimpleIdentityKeyBase<TelefonatDraftKey>
    {
        public TelefonatDraftKey()
        {
        }

        public TelefonatDraftKey(int key) : base(key)
        {
        }

        public int kTelefonatDraft => Identifier;
    }
}
