/*
 * Typed key for a GutschriftEigenschaft row; kGutschriftEigenschaft exposes the base class's
 * Identifier, keeping it apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class GutschriftEigenschaftKey : SimpleIdentityKeyBase<GutschriftEigenschaftKey>
    {
        public GutschriftEigenschaftKey()
        {
        }

        public GutschriftEigenschaftKey(int key) : base(key)
        {
        }

        public int kGutschriftEigenschaft => Identifier;
    }
}
