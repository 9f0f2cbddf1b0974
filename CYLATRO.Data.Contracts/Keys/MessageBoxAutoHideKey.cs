using System.Collections.Generic;

namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// Names a message box whose answer the user may let the program remember.
    /// </summary>
    public class MessageBoxAutoHideKey : IdentityKeyBase<MessageBoxAutoHideKey>
    {
        public MessageBoxAutoHideKey()
        {
        }

        public MessageBoxAutoHideKey(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public override bool IsNew() => string.IsNullOrEmpty(Key);

        protected override IEnumerable<object> GetIdentityComponents()
        {
            yield return Key;
        }

        public override string ToString() => Key;
    }
}
