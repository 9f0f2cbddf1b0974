/*
 * Typed int key; kWaehrung reads Identifier, and new WaehrungKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class WaehrungKey : SimpleIdentityKeyBase<WaehrungKey>
    {
        public WaehrungKey()
        {
        }

        public WaehrungKey(int key) : base(key)
        {
        }

        public int kWaehrung => Identifier;
    }
}
