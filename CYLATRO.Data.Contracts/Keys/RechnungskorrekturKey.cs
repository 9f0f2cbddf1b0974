/*
 * Typed int key whose kGutschrift reads Identifier; the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class RechnungskorrekturKey : SimpleIdentityKeyBase<RechnungskorrekturKey>
    {
        public RechnungskorrekturKey()
        {
        }

        public RechnungskorrekturKey(int key) : base(key)
        {
        }

        public int kGutschrift => Identifier;
    }
}
