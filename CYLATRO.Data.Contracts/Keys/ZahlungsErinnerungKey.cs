/*
 * Typed int key; kZahlungsErinnerung reads Identifier, and the parameterless constructor leaves it
 * 0, so IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class ZahlungsErinnerungKey : SimpleIdentityKeyBase<ZahlungsErinnerungKey>
    {
        public ZahlungsErinnerungKey()
        {
        }

        public ZahlungsErinnerungKey(int key) : base(key)
        {
        }

        public int kZahlungsErinnerung => Identifier;
    }
}
