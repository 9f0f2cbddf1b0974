/*
 * Typed key for an EbayUserTexte row; note that its Identifier is exposed as kEbayUserTextId.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class EbayUserTexteKey : SimpleIdentityKeyBase<EbayUserTexteKey>
    {
        public EbayUserTexteKey()
        {
        }

        public EbayUserTexteKey(int key) : base(key)
        {
        }

        public int kEbayUserTextId => Identifier;
    }
}
