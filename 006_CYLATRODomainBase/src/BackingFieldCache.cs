using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using cylatroTools.Reflection;

namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Process-wide singleton mapping "TypeName.Member" to a field; the dictionary is locked on
    /// every read and write.
    /// </summary>
    internal class BackingFieldCache
    {
        [NotNull]
        public static BackingFieldCache Instance => instance;

        [CanBeNull]
        public FieldInfo GetField([NotNull] Type type, [NotNull] string memberName)
        {
            // Key uses the assembly-qualified type name, so types with the same short name in
            // different namespaces get separate entries.
            var fieldName = (type.AssemblyQualifiedName ?? type.Name) + "." + memberName;
            FieldInfo fieldInfo;
            lock (_fieldInfos)
                if (_fieldInfos.TryGetValue(fieldName, out fieldInfo))
                    return fieldInfo;

            //Some rename refactoring may have lead field named to be _amount, but propertyname to be Amount
            //Use StringComparison.Ordinal to avoid ArgumentException: ASCII characters only are not supported by invariant comparer.

            Func<FieldInfo, bool> predicate = memberName.Length > 1
                                                  ? new Func<FieldInfo, bool>(field => string.Equals(field.Name, memberName, StringComparison.Ordinal) || string.Equals(field.Name, "_" + char.ToLower(memberName[0]) + memberName.Substring(1), StringComparison.Ordinal))
                                                  : field => string.Equals(field.Name, memberName, StringComparison.Ordinal);

            // Only hits are cached; a member with no matching field is searched again on every
            // call and null is returned.
            fieldInfo = type.GetAllFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(predicate);
            // Two threads may both miss and search; the second write overwrites with the same
            // field, so this is harmless.
            if (fieldInfo != null)
                lock (_fieldInfos)
                    _fieldInfos[fieldName] = fieldInfo;

            return fieldInfo;
        }

        private BackingFieldCache()
        { 
        }

        private readonly Dictionary<string, FieldInfo> _fieldInfos = new Dictionary<string, FieldInfo>();
        private static readonly BackingFieldCache instance = new BackingFieldCache();
    }
}
