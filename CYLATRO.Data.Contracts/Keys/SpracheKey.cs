/*
 * Typed int key; kSprache reads Identifier, and new SpracheKey() leaves it 0, which counts as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class SpracheKey : SimpleIdentityKeyBase<SpracheKey>
    {
        public SpracheKey()
        {
        }

        public SpracheKey(int key) : base(key)
        {
        }

        public int kSprache => Identifier;
    }
}
