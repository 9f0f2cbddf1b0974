/*
 * Typed int key; kShippingRule reads Identifier, and new ShippingRuleKey() leaves it 0, so IsNew
 * returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ShippingRuleKey : SimpleIdentityKeyBase<ShippingRuleKey>
    {
        public ShippingRuleKey()
        {
        }

        public ShippingRuleKey(int key) : base(key)
        {
        }

        public int kShippingRule => Identifier;
    }
}
