/*
 * Typed int key; kVoucherEinloesungen reads Identifier, and the parameterless constructor leaves
 * it 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VoucherEinloesungenKey : SimpleIdentityKeyBase<VoucherEinloesungenKey>
    {
        public VoucherEinloesungenKey()
        {
        }

        public VoucherEinloesungenKey(int key) : base(key)
        {
        }

        public int kVoucherEinloesungen => Identifier;
    }
}
