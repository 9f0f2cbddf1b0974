/*
 * Typed key for an Abonnement row; kAbonnement exposes the base class's Identifier under that
 * name.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class AbonnementKey : SimpleIdentityKeyBase<AbonnementKey>
    {
        public AbonnementKey()
        {
        }

        public AbonnementKey(int key) : base(key)
        {
        }

        public int kAbonnement => Identifier;
    }
}
