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
    }
}
