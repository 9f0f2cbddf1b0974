/*
 * Typed int key; kShop reads Identifier, and new ShopKey() leaves it 0, which counts as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ShopKey : SimpleIdentityKeyBase<ShopKey>
    {
        public ShopKey()
        {
        }

        public ShopKey(int key) : base(key)
        {
        }

        public int kShop => Identifier;
    }
}
