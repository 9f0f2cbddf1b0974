/*
 * Typed int key; kRechnungsAdresse reads Identifier, and the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RechnungsAdresseKey : SimpleIdentityKeyBase<RechnungsAdresseKey>
    {
        public RechnungsAdresseKey()
        {
        }

        public RechnungsAdresseKey(int key) : base(key)
        {
        }

        public int kRechnungsAdresse => Identifier;
    }
}
