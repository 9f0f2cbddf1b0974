/*
 * Typed int key; kZahlung reads Identifier, and new ZahlungKey() leaves it 0, which counts as new.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ZahlungKey : SimpleIdentityKeyBase<ZahlungKey>
    {
        public ZahlungKey()
        {
        }

        public ZahlungKey(int key) : base(key)
        {
        }

        public int kZahlung => Identifier;
    }
}
