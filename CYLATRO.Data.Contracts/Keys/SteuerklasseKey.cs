/*
 * Typed int key; kSteuerklasse reads Identifier, and new SteuerklasseKey() leaves it 0, so IsNew
 * returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class SteuerklasseKey : SimpleIdentityKeyBase<SteuerklasseKey>
    {
        public SteuerklasseKey()
        {
        }

        public SteuerklasseKey(int key) : base(key)
        {
        }

        public int kSteuerklasse => Identifier;
    }
}
