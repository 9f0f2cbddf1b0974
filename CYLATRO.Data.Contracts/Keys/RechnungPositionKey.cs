/*
 * Typed int key; kRechnungPosition reads Identifier, and the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RechnungPositionKey : SimpleIdentityKeyBase<RechnungPositionKey>
    {
        public RechnungPositionKey()
        {
        }

        public RechnungPositionKey(int key) : base(key)
        {
        }

        public int kRechnungPosition => Identifier;
    }
}
