/*
 * Typed int key; kAntwortkanal reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class AntwortkanalKey : SimpleIdentityKeyBase<AntwortkanalKey>
    {
        public AntwortkanalKey()
        {
        }

        public AntwortkanalKey(int key) : base(key)
        {
        }

        public int kAntwortkanal => Identifier;
    }
}
