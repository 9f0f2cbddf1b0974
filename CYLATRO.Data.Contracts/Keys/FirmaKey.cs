namespace CYLATRO.Data.Contracts.Keys
{
    public class FirmaKey : SimpleIdentityKeyBase<FirmaKey>
    {
        /// <summary>
        /// The new key (identifier 0), standing for "none".
        /// </summary>
        public static FirmaKey Empty { get; } = new FirmaKey();

        public FirmaKey()
        {
        }

        public FirmaKey(int key) : base(key)
        {
        }

        public int kFirma => Identifier;
    }
}
