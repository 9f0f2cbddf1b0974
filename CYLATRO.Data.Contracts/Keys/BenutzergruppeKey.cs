/*
 * Its kBenutzergruppe property exposes the base Identifier, and its own type keeps group keys
 * apart from the other int-based keys.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>A user group of the program (dbo.tBenutzergruppe).</summary>
    public class BenutzergruppeKey : SimpleIdentityKeyBase<BenutzergruppeKey>
    {
        public BenutzergruppeKey()
        {
        }

        public BenutzergruppeKey(int key) : base(key)
        {
        }

        public int kBenutzergruppe => Identifier;
    }
}
