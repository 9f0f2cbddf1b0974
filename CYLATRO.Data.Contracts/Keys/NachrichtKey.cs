/*
 * Typed int key; kNachricht reads Identifier, and new NachrichtKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class NachrichtKey : SimpleIdentityKeyBase<NachrichtKey>
    {
        public NachrichtKey()
        {
        }

        public NachrichtKey(int key) : base(key)
        {
        }

        public int kNachricht => Identifier;
    }
}
