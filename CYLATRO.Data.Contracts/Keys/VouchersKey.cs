/*
 * Typed int key; kVouchers reads Identifier, and new VouchersKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VouchersKey : SimpleIdentityKeyBase<VouchersKey>
    {
        public VouchersKey()
        {
        }

        public VouchersKey(int key) : base(key)
        {
        }

        public int kVouchers => Identifier;
    }
}
