/*
 * Typed key for a KundenGruppe row; kKundenGruppe exposes the base class's Identifier, kept apart
 * by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class KundenGruppeKey : SimpleIdentityKeyBase<KundenGruppeKey>
    {
        public KundenGruppeKey()
        {
        }

        public KundenGruppeKey(int key) : base(key)
        {
        }

        public int kKundenGruppe => Identifier;
    }
}
