/*
 * Typed key for a GutschriftPos row; kGutschriftPos exposes the Identifier held by the base class,
 * kept apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class GutschriftPosKey : SimpleIdentityKeyBase<GutschriftPosKey>
    {
        public GutschriftPosKey()
        {
        }

        public GutschriftPosKey(int key) : base(key)
        {
        }

        public int kGutschriftPos => Identifier;
    }
}
