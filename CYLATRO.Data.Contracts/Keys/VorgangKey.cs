namespace CYLATRO.Data.Contracts.Keys
{
    public class VorgangKey : SimpleIdentityKeyBase<VorgangKey>
    {
        /// <summary>
        /// The new key (identifier 0), standing for "none".
        /// </summary>
        public static VorgangKey Empty { get; } = new VorgangKey();

        public VorgangKey()
        {
        }

        public VorgangKey(int key) : base(key)
        {
        }

        public int kVorgang => Identifier;
    }
}
