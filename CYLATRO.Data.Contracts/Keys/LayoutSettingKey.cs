namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// The stored record (kUserLayout) a list layout was read from; a new key means the layout has
    /// not been stored yet.
    /// </summary>
    public class LayoutSettingKey : SimpleIdentityKeyBase<LayoutSettingKey>
    {
        public LayoutSettingKey()
        {
        }

        public LayoutSettingKey(int key) : base(key)
        {
        }

        public int kUserLayout => Identifier;
    }
}
