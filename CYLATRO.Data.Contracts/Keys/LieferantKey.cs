/*
 * Typed key for a Lieferant row; kLieferant exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class LieferantKey : SimpleIdentityKeyBase<LieferantKey>
    {
        public LieferantKey()
        {
        }

        public LieferantKey(int key) : base(key)
        {
        }

        public int kLieferant => Identifier;
    }
}
