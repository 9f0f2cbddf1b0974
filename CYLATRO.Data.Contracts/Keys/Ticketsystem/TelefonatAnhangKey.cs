/*
 * Typed int key; kTelefonatAnhang reads Identifier, and the parameterless constructor leaves it 0,
 * so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class TelefonatAnhangKey : SimpleIdentityKeyBase<TelefonatAnhangKey>
    {
        public TelefonatAnhangKey()
        {
        }

        public TelefonatAnhangKey(int key) : base(key)
        {
        }

        public int kTelefonatAnhang => Identifier;
    }
}
