/*
 * Typed key for an EbaySite row; kEbaySite exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class EbaySiteKey : SimpleIdentityKeyBase<EbaySiteKey>
    {
        public EbaySiteKey()
        {
        }

        public EbaySiteKey(int key) : base(key)
        {
        }

        public int kEbaySite => Identifier;
    }
}
