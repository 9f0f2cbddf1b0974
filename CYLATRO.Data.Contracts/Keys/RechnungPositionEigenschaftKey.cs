/*
 * Typed int key; kRechnungPositionEigenschaft reads Identifier, and the parameterless constructor
 * leaves it 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RechnungPositionEigenschaftKey : SimpleIdentityKeyBase<RechnungPositionEigenschaftKey>
    {
        public RechnungPositionEigenschaftKey()
        {
        }

        public RechnungPositionEigenschaftKey(int key) : base(key)
        {
        }

        public int kRechnungPositionEigenschaft => Identifier;
    }
}
