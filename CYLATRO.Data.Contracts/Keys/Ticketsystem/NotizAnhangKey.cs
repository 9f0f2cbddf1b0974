/*
 * Typed int key; kNotizAnhang reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class NotizAnhangKey : SimpleIdentityKeyBase<NotizAnhangKey>
    {
        public NotizAnhangKey()
        {
        }

        public NotizAnhangKey(int key) : base(key)
        {
        }

        public int kNotizAnhang => Identifier;
    }
}
