/*
 * Typed key for a Farbe row; kFarbe exposes the base class's Identifier.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class FarbeKey : SimpleIdentityKeyBase<FarbeKey>
    {
        public FarbeKey()
        {
        }

        public FarbeKey(int key) : base(key)
        {
        }

        public int kFarbe => Identifier;
    }
}
