/*
 * Typed key for a Gutschrift row; kGutschrift exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class GutschriftKey : SimpleIdentityKeyBase<GutschriftKey>
    {
        public GutschriftKey()
        {
        }

        public GutschriftKey(int key) : base(key)
        {
        }

        public int kGutschrift => Identifier;
    }
}
