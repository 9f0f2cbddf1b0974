/*
 * Typed int key; kRechnungPositionFile reads Identifier, and the parameterless constructor leaves
 * it 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RechnungPositionFileKey : SimpleIdentityKeyBase<RechnungPositionFileKey>
    {
        public RechnungPositionFileKey()
        {
        }

        public RechnungPositionFileKey(int key) : base(key)
        {
        }

        public int kRechnungPositionFile => Identifier;
    }
}
