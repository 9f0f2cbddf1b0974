/*
 * Typed int key; kVariation reads Identifier, and new VariationKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VariationKey : SimpleIdentityKeyBase<VariationKey>
    {
        public VariationKey()
        {
        }

        public VariationKey(int key) : base(key)
        {
        }

        public int kVariation => Identifier;
    }
}
