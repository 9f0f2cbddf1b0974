namespace CYLATRO.Shared.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The boolean types that can also hold null.
        /// </summary>
        public static readonly IReadOnlyCollection<Type> NullableBooleanTypes = new[] { typeof(bool?) };

        /// <summary>
        /// True when <paramref name="type"/> is, derives from or implements
        /// <paramref name="interfaceType"/>; an open generic interface matches any of its closed forms.
        /// </summary>
        public static bool ImplementsInterfaceEx(this Type type, Type interfaceType)
        {
            CodeGuard.ArgumentNotNull(type, nameof(type));
            CodeGuard.ArgumentNotNull(interfaceType, nameof(interfaceType));

            if (interfaceType.IsAssignableFrom(type))
                return true;

            return interfaceType.IsGenericTypeDefinition
                   && type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == interfaceType);
        }

        /// <summary>
        /// True for the integer types (byte, sbyte, short, ushort, int, uint, long, ulong).
        /// </summary>
        public static bool IsNumericInteger(this Type type)
        {
            CodeGuard.ArgumentNotNull(type, nameof(type));

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return !type.IsEnum;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The element type T of the IEnumerable&lt;T&gt; the type is or implements; null when it
        /// implements none.
        /// </summary>
        public static Type GetGenericTypeDefinitionOfIEnumerable(this Type type)
        {
            CodeGuard.ArgumentNotNull(type, nameof(type));
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                                 ? type
                                 : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0];
        }
    }
}
