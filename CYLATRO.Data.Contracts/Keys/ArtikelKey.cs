/*
 * Typed key for an Artikel row; kArtikel exposes the Identifier kept by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ArtikelKey : SimpleIdentityKeyBase<ArtikelKey>
    {
        public ArtikelKey()
        {
        }

        public ArtikelKey(int key) : base(key)
        {
        }

        public int kArtikel => Identifier;
    }
}
