/*
 * Typed int key; kMassEinheit reads Identifier, and new MassEinheitKey() leaves it 0, which counts
 * as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class MassEinheitKey : SimpleIdentityKeyBase<MassEinheitKey>
    {
        public MassEinheitKey()
        {
        }

        public MassEinheitKey(int key) : base(key)
        {
        }

        public int kMassEinheit => Identifier;
    }
}
