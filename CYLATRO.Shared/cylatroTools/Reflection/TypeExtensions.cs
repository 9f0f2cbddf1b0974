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
    }
}
