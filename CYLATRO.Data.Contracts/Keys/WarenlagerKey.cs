/*
 * Typed int key; kWarenlager reads Identifier, and new WarenlagerKey() leaves it 0, which counts
 * as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class WarenlagerKey : SimpleIdentityKeyBase<WarenlagerKey>
    {
        public WarenlagerKey()
        {
        }

        public WarenlagerKey(int key) : base(key)
        {
        }

        public int kWarenlager => Identifier;
    }
}
