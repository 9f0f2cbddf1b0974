/*
 * Typed int key; kVariationWert reads Identifier, and new VariationWertKey() leaves it 0, so IsNew
 * returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VariationWertKey : SimpleIdentityKeyBase<VariationWertKey>
    {
        public VariationWertKey()
        {
        }

        public VariationWertKey(int key) : base(key)
        {
        }

        public int kVariationWert => Identifier;
    }
}
