/*
 * Typed int key; kVersandart reads Identifier, and new VersandartKey() leaves it 0, which counts
 * as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VersandartKey : SimpleIdentityKeyBase<VersandartKey>
    {
        public VersandartKey()
        {
        }

        public VersandartKey(int key) : base(key)
        {
        }

        public int kVersandart => Identifier;
    }
}
