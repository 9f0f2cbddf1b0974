/*
 * Typed key for an Ansprechpartner row, exposing the base Identifier as kAnsprechpartner and
 * distinct by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class AnsprechpartnerKey : SimpleIdentityKeyBase<AnsprechpartnerKey>
    {
        public AnsprechpartnerKey()
        {
        }

        public AnsprechpartnerKey(int key) : base(key)
        {
        }

        public int kAnsprechpartner => Identifier;
    }
}
