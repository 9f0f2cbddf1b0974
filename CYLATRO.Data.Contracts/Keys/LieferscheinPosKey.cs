/*
 * Typed key for a LieferscheinPos row; kLieferscheinPos exposes the base class's Identifier, kept
 * apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class LieferscheinPosKey : SimpleIdentityKeyBase<LieferscheinPosKey>
    {
        public LieferscheinPosKey()
        {
        }

        public LieferscheinPosKey(int key) : base(key)
        {
        }

        public int kLieferscheinPos => Identifier;
    }
}
