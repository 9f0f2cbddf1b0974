namespace CYLATRO.Data.Contracts.Keys
{
    public class KundeKey : SimpleIdentityKeyBase<KundeKey>
    {
        /// <summary>
        /// The new key (identifier 0), standing for "none".
        /// </summary>
        public static KundeKey Empty { get; } = new KundeKey();

        public KundeKey()
        {
        }

        public KundeKey(int key) : base(key)
        {
        }

        public int kKunde => Identifier;
    }
}
