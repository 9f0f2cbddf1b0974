/*
 * Typed int key; kNachrichtAnhang reads Identifier, and the parameterless constructor leaves it 0,
 * so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class NachrichtAnhangKey : SimpleIdentityKeyBase<NachrichtAnhangKey>
    {
        public NachrichtAnhangKey()
        {
        }

        public NachrichtAnhangKey(int key) : base(key)
        {
        }

        public int kNachrichtAnhang => Identifier;
    }
}
