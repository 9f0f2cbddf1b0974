/*
 * Typed int key; kRmRetoure reads Identifier, and new RetoureKey() leaves it 0, which counts as
 * new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RetoureKey : SimpleIdentityKeyBase<RetoureKey>
    {
        public RetoureKey()
        {
        }

        public RetoureKey(int key) : base(key)
        {
        }

        public int kRmRetoure => Identifier;
    }
}
