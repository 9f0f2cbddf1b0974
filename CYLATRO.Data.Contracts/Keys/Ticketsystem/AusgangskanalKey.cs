/*
 * Typed int key; kAusgangskanal reads Identifier, and the parameterless constructor leaves it 0,
 * so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class AusgangskanalKey : SimpleIdentityKeyBase<AusgangskanalKey>
    {
        public AusgangskanalKey()
        {
        }

        public AusgangskanalKey(int key) : base(key)
        {
        }

        public int kAusgangskanal => Identifier;
    }
}
