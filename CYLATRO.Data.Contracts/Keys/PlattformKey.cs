/*
 * Typed int key; kPlattform reads Identifier, and new PlattformKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class PlattformKey : SimpleIdentityKeyBase<PlattformKey>
    {
        public PlattformKey()
        {
        }

        public PlattformKey(int key) : base(key)
        {
        }

        public int kPlattform => Identifier;
    }
}
