/*
 * Typed int key; kShopSubshop reads Identifier, and new ShopSubshopKey() leaves it 0, which counts
 * as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ShopSubshopKey : SimpleIdentityKeyBase<ShopSubshopKey>
    {
        public ShopSubshopKey()
        {
        }

        public ShopSubshopKey(int key) : base(key)
        {
        }

        public int kShopSubshop => Identifier;
    }
}
