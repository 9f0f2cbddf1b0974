/*
 * Typed key for an Einheit row; kEinheit exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class EinheitKey : SimpleIdentityKeyBase<EinheitKey>
    {
        public EinheitKey()
        {
        }

        public EinheitKey(int key) : base(key)
        {
        }

        public int kEinheit => Identifier;
    }
}
