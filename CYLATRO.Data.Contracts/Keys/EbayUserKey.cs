/*
 * Typed key for an EbayUser row; kEbayUser exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class EbayUserKey : SimpleIdentityKeyBase<EbayUserKey>
    {
        public EbayUserKey()
        {
        }

        public EbayUserKey(int key) : base(key)
        {
        }

        public int kEbayUser => Identifier;
    }
}
