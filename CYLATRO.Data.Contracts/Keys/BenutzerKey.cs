namespace CYLATRO.Data.Contracts.Keys
{
    public class BenutzerKey : SimpleIdentityKeyBase<BenutzerKey>
    {
        public BenutzerKey()
        {
        }

        public BenutzerKey(int key) : base(key)
        {
        }

        public int kBenutzer => Identifier;

        /// <summary>
        /// The pseudo user whose layouts and settings apply to everyone without own ones.
        /// </summary>
        public static readonly BenutzerKey GlobalUserBenutzerKey = new BenutzerKey(-1);
    }
}
