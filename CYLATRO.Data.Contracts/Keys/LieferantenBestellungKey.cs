/*
 * Typed key for a LieferantenBestellung row; kLieferantenBestellung exposes the base class's
 * Identifier, keeping it apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class LieferantenBestellungKey : SimpleIdentityKeyBase<LieferantenBestellungKey>
    {
        public LieferantenBestellungKey()
        {
        }

        public LieferantenBestellungKey(int key) : base(key)
        {
        }

        public int kLieferantenBestellung => Identifier;
    }
}
