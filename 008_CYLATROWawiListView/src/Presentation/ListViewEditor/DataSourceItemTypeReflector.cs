/*
 * Returns the public and non-public instance properties of a type found by reflection, and caches
 * the array for each type so that later calls for the same type skip reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
    internal static class DataSourceItemTypeReflector
    {
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> m_EntityProperties = new ConcurrentDictionary<Type, PropertyInfo[]>();

        public static IEnumerable<PropertyInfo> GetDataSourceItemProperties(Type objectType)
        {
            // The factory may run more than once under concurrent calls, but only one array is
            // kept per type. A null objectType throws ArgumentNullException.
            return m_EntityProperties.GetOrAdd(
                objectType,
                type => type.GetProperties(
                    BindingFlags.Instance
                    | BindingFlags.Public
                    | BindingFlags.NonPublic));
        }
    }
}
