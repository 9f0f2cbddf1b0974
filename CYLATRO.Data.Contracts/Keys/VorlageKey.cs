/*
 * Typed int key; kVorlage reads Identifier, and new VorlageKey() leaves it 0, which counts as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class VorlageKey : SimpleIdentityKeyBase<VorlageKey>
    {
        public VorlageKey()
        {
        }

        public VorlageKey(int key) : base(key)
        {
        }

        public int kVorlage => Identifier;
    }
}
