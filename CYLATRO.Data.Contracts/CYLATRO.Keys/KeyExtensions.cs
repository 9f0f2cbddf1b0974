using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Keys
{
    public static class KeyExtensions
    {
        /// <summary>
        /// True for a missing key and for a key that names no stored row yet.
        /// </summary>
        public static bool IsNullOrNew<TKey>(this IdentityKeyBase<TKey> key)
            where TKey : IdentityKeyBase<TKey>
        {
            return ReferenceEquals(key, null) || key.IsNew();
        }
    }
}
