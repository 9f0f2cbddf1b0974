/*
 * Typed int key; kRechnung reads Identifier, and new RechnungKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RechnungKey : SimpleIdentityKeyBase<RechnungKey>
    {
        public RechnungKey()
        {
        }

        public RechnungKey(int key) : base(key)
        {
        }

        public int kRechnung => Identifier;
    }
}
