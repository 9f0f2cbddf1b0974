namespace CYLATRO.Data.Contracts.Keys
{
    public class KundeKey : SimpleIdentityKeyBase<KundeKey>
    {
        public KundeKey()
        {
        }

        public KundeKey(int key) : base(key)
        {
        }

        public int kKunde => Identifier;
    }
}
