/*
 * Builds a condition that joins "Column = @Param" pairs with " AND ", using names unbracketed; an
 * empty sequence yields an empty string.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Database.Commands.Factories
{
    internal static class ColumnValueEnumerableExtensions
    {
        public static string GetAndConditionString(this IEnumerable<IColumnValue> columnValues)
        {
            return string.Join(" AND ", columnValues.Select(columnValue =>
                $"{columnValue.ColumnName} = {columnValue.ParameterName}"));
        }
    }
}
