namespace CYLATRO.Data.Contracts.Keys
{
    public class FirmaKey : SimpleIdentityKeyBase<FirmaKey>
    {
        public FirmaKey()
        {
        }

        public FirmaKey(int key) : base(key)
        {
        }

        public int kFirma => Identifier;
    }
}
