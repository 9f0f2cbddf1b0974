/*
 * Typed key for a Lieferschein row; kLieferschein exposes the base class's Identifier, kept apart
 * by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class LieferscheinKey : SimpleIdentityKeyBase<LieferscheinKey>
    {
        public LieferscheinKey()
        {
        }

        public LieferscheinKey(int key) : base(key)
        {
        }

        public int kLieferschein => Identifier;
    }
}
