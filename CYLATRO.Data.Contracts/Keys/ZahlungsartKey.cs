/*
 * Typed int key; kZahlungsart reads Identifier, and new ZahlungsartKey() leaves it 0, which counts
 * as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ZahlungsartKey : SimpleIdentityKeyBase<ZahlungsartKey>
    {
        public ZahlungsartKey()
        {
        }

        public ZahlungsartKey(int key) : base(key)
        {
        }

        public int kZahlungsart => Identifier;
    }
}
