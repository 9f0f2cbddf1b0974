/*
 * Counts a reader's columns, using DbDataReader.VisibleFieldCount so hidden columns are left out.
 * Readers that are not DbDataReader fall back to FieldCount.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Data.Common;

namespace CYLATRO.Database;

[ExcludeFromCodeCoverage]
internal static class DataReaderExtensions
{
    public static int GetVisibleFieldCount(this IDataReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(nameof(reader));
        }
        if (!(reader is DbDataReader dbDataReader))
        {
            return reader.FieldCount;
        }
        return dbDataReader.VisibleFieldCount;
    }
}
