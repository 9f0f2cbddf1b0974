/*
 * Typed key for a BenutzerSuchfilter row; kBenutzerSuchfilter exposes the base class's Identifier
 * so it stays apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class BenutzerSuchfilterKey : SimpleIdentityKeyBase<BenutzerSuchfilterKey>
    {
        public BenutzerSuchfilterKey()
        {
        }

        public BenutzerSuchfilterKey(int key) : base(key)
        {
        }

        public int kBenutzerSuchfilter => Identifier;
    }
}
