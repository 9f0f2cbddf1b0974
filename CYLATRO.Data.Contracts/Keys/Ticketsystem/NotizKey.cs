/*
 * Typed int key; kNotiz reads Identifier, and the parameterless constructor leaves it 0, so IsNew
 * returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class NotizKey : SimpleIdentityKeyBase<NotizKey>
    {
        public NotizKey()
        {
        }

        public NotizKey(int key) : base(key)
        {
        }

        public int kNotiz => Identifier;
    }
}
