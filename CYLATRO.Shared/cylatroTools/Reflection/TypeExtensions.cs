using System.Reflection;

namespace cylatroTools.Reflection
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The fields of the type and of all its base types (private ones of the bases included,
        /// which <see cref="Type.GetFields(BindingFlags)"/> leaves out).
        /// </summary>
        public static IEnumerable<FieldInfo> GetAllFields(this Type type, BindingFlags bindingFlags)
        {
            for (var current = type; current != null; current = current.BaseType)
                foreach (var field in current.GetFields(bindingFlags | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        /// <summary>
        /// Value for primitives, enums, decimal, date/time types, Guid (nullable ones too); String; Collection for
        /// arrays and other sequences; Object for every other type.
        /// </summary>
        public static TypeClass GetTypeClass(this Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));

            var plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain == typeof(string)) return TypeClass.String;
            if (plain.IsPrimitive || plain.IsEnum || plain == typeof(decimal) || plain == typeof(DateTime)
                || plain == typeof(DateTimeOffset) || plain == typeof(TimeSpan) || plain == typeof(Guid))
                return TypeClass.Value;
            if (typeof(System.Collections.IEnumerable).IsAssignableFrom(plain)) return TypeClass.Collection;

            return TypeClass.Object;
        }
    }
}
