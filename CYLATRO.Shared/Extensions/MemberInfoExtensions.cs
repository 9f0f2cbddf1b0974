using System.Reflection;

namespace CYLATRO.Shared.Extensions
{
    public static class MemberInfoExtensions
    {
        /// <summary>
        /// The value read from the member's attribute of type TAttribute (inherited ones
        /// included), or defaultValue when the member has none.
        /// </summary>
        public static TValue GetCustomAttributeValueOrDefault<TAttribute, TValue>(this MemberInfo member, Func<TAttribute, TValue> valueSelector, TValue defaultValue = default)
            where TAttribute : Attribute
        {
            CodeGuard.ArgumentNotNull(valueSelector, nameof(valueSelector));
            var attribute = member?.GetCustomAttribute<TAttribute>(true);
            return attribute == null ? defaultValue : valueSelector(attribute);
        }

        /// <summary>
        /// The values read from every attribute of type TAttribute on the member (inherited ones
        /// included); empty when the member has none.
        /// </summary>
        public static IEnumerable<TValue> GetCustomAttributesValuesOrDefault<TAttribute, TValue>(this MemberInfo member, Func<TAttribute, TValue> valueSelector)
            where TAttribute : Attribute
        {
            CodeGuard.ArgumentNotNull(valueSelector, nameof(valueSelector));
            return member?.GetCustomAttributes<TAttribute>(true).Select(valueSelector) ?? Enumerable.Empty<TValue>();
        }
    }
}
