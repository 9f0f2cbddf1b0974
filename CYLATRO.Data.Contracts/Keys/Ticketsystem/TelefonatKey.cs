/*
 * Typed int key; kTelefonat reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class TelefonatKey : SimpleIdentityKeyBase<TelefonatKey>
    {
        public TelefonatKey()
        {
        }

        public TelefonatKey(int key) : base(key)
        {
        }

        public int kTelefonat => Identifier;
    }
}
