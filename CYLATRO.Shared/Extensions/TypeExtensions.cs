namespace CYLATRO.Shared.Extensions
{
    public static class TypeExtensions
    {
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
