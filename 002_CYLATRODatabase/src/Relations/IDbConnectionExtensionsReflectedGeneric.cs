/*
 * Lets code that only has a runtime Type call the generic Query, SmartSync and
 * SmartSyncNonRecursive connection methods. Each internal method closes one of the private generic
 * wrappers over that type with MakeGenericMethod and invokes it, so the wrappers' names must match
 * the strings looked up in the static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Relations
{
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]//We are using reflection on the method names, so they can't change on obfuscation
    internal static class IDbConnectionExtensionsReflectedGeneric
    {
        /// <summary>
        /// Looked up once when the type initializes; GetMethod returns null for a name it cannot
        /// find, which would fail at first use.
        /// </summary>
        private static readonly MethodInfo QueryMethod = typeof(IDbConnectionExtensionsReflectedGeneric).GetMethod(
            "InternalQuery", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly MethodInfo SmartSync = typeof(IDbConnectionExtensionsReflectedGeneric).GetMethod(
            "InternalSmartSync", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly MethodInfo SmartSyncNonRecursive = typeof(IDbConnectionExtensionsReflectedGeneric).GetMethod(
            "InternalSmartSyncNonRecursive", BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>
        /// Because of the new() constraint, MakeGenericMethod throws ArgumentException for a result
        /// type without a public parameterless constructor.
        /// </summary>
        private static IList<T> InternalQuery<T>(IDbConnection connection, IDbCommand command) where T : new()
        {
            return connection.Query<T>(command, MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single);
        }

        private static void InternalSmartSync<T>(IDbConnection connection, IEnumerable<T> items)
        {
            connection.SmartSync(items);
        }

        private static void InternalSmartSyncNonRecursive<T>(IDbConnection connection, IEnumerable<T> items)
        {
            connection.SmartSyncNonRecursive(items);
        }

        internal static IList Query(this IDbConnection connection, Type resultType, IDbCommand command)
        {

            // Exceptions thrown inside the wrapper arrive wrapped in TargetInvocationException, as
            // with any MethodInfo.Invoke call.
            return (IList)
                (QueryMethod.MakeGenericMethod(resultType).Invoke(
                    null, new object[] { connection, command }));
        }

        internal static void SmartSyncGeneric(this IDbConnection connection, IList items, Type itemsType)
        {
            // The element type is passed in, so unlike the non-recursive version an empty list is
            // still synced; only null returns early.
            if (items == null)
            {
                return;
            }

            SmartSync.MakeGenericMethod(itemsType).Invoke(
                null, new object[] { connection, items });
        }

        internal static void SmartSyncNonRecusriveGeneric(this IDbConnection connection, IList items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }

            // The element type comes from the first item, so the list object must implement
            // IEnumerable of that item's exact runtime type; an empty list returns early since
            // there is no item to take it from.
            SmartSyncNonRecursive
                .MakeGenericMethod(items[0].GetType())
                .Invoke(
                    null, new object[] { connection, items });
        }
    }
}
