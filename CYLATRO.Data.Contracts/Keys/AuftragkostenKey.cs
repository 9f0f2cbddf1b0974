/*
 * Typed key for an Auftragkosten row, whose kAuftragkosten property exposes the Identifier held by
 * the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class AuftragkostenKey : SimpleIdentityKeyBase<AuftragkostenKey>
    {
        public AuftragkostenKey()
        {
        }

        public AuftragkostenKey(int key) : base(key)
        {
        }

        public int kAuftragkosten => Identifier;
    }
}
