/*
 * Typed int key; kEmailAusgangskanal reads Identifier, and the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class EmailAusgangskanalKey : SimpleIdentityKeyBase<EmailAusgangskanalKey>
    {
        public EmailAusgangskanalKey()
        {
        }

        public EmailAusgangskanalKey(int key) : base(key)
        {
        }

        public int kEmailAusgangskanal => Identifier;
    }
}
