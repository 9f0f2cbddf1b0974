/*
 * Typed key for a Kategorie row; kKategorie exposes the Identifier held by the base class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class KategorieKey : SimpleIdentityKeyBase<KategorieKey>
    {
        public KategorieKey()
        {
        }

        public KategorieKey(int key) : base(key)
        {
        }

        public int kKategorie => Identifier;
    }
}
