/*
 * Typed int key whose kAuftragPosition reads Identifier; the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VerkaufAuftragPositionKey : SimpleIdentityKeyBase<VerkaufAuftragPositionKey>
    {
        public VerkaufAuftragPositionKey()
        {
        }

        public VerkaufAuftragPositionKey(int key) : base(key)
        {
        }

        public int kAuftragPosition => Identifier;
    }
}
