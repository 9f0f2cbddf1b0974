/*
 * Typed key for an Eingangsrechnung row; kEingangsrechnung exposes the Identifier held by the base
 * class.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class EingangsrechnungKey : SimpleIdentityKeyBase<EingangsrechnungKey>
    {
        public EingangsrechnungKey()
        {
        }

        public EingangsrechnungKey(int key) : base(key)
        {
        }

        public int kEingangsrechnung => Identifier;
    }
}
