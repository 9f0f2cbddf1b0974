/*
 * Typed int key whose kAuftrag reads Identifier; new VerkaufAuftragKey() leaves it 0, so IsNew
 * returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VerkaufAuftragKey : SimpleIdentityKeyBase<VerkaufAuftragKey>
    {
        public VerkaufAuftragKey()
        {
        }

        public VerkaufAuftragKey(int key) : base(key)
        {
        }

        public int kAuftrag => Identifier;
    }
}
