/*
 * Typed int key; kWarenLagerPlatz reads Identifier, and new WarenLagerPlatzKey() leaves it 0, so
 * IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class WarenLagerPlatzKey : SimpleIdentityKeyBase<WarenLagerPlatzKey>
    {
        public WarenLagerPlatzKey()
        {
        }

        public WarenLagerPlatzKey(int key) : base(key)
        {
        }

        public int kWarenLagerPlatz => Identifier;
    }
}
