/*
 * Typed int key; kEmailEingangskanal reads Identifier, and the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.Keys.Ticketsystem
{
    public class EmailEingangskanalKey : SimpleIdentityKeyBase<EmailEingangskanalKey>
    {
        public EmailEingangskanalKey()
        {
        }

        public EmailEingangskanalKey(int key) : base(key)
        {
        }

        public int kEmailEingangskanal => Identifier;
    }
}
