/*
 * Typed key for a custom field; its Identifier is exposed as kAttribut rather than under the
 * type's name.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class EigenesFeldKey : SimpleIdentityKeyBase<EigenesFeldKey>
    {
        public EigenesFeldKey()
        {
        }

        public EigenesFeldKey(int key) : base(key)
        {
        }

        public int kAttribut => Identifier;
    }
}
