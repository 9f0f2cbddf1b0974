/*
 * Turns a column value into a "column = parameter" fragment, bracketing the column name unless it
 * already starts with "[", so "Id" gives "[Id] = @Id"; a null argument throws
 * ArgumentNullException.
 */
using JetBrains.Annotations;

namespace CYLATRO.Database
{
    public static class ColumnValueExtensions
    {
        [NotNull]
        public static string ToAssignmentString([NotNull] this IColumnValue columnValue)
        {
            if (columnValue == null)
            {
                throw new System.ArgumentNullException(nameof(columnValue));
            }

            var columnName = columnValue.ColumnName;
            return string.Format(
                columnName.StartsWith("[") ? "{0} = {1}" : "[{0}] = {1}",
                columnName,
                columnValue.ParameterName);
        }
    }
}
