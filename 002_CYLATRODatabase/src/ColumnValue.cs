/*
 * Holds one column's name, the parameter name bound to it, its value and an optional size, which
 * the SQL helpers read through IColumnValue. All state is set once in a constructor and only read
 * afterwards.
 */
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database
{
    [ExcludeFromCodeCoverage]
    public class ColumnValue : IColumnValue
    {
        private readonly string _columnName;
        private readonly int? _columnSize;
        private readonly string _parameterName;
        private readonly System.Type _type;
        private readonly object _value;

        public ColumnValue(string columnName, object value)
            : this(columnName, "@" + columnName, value, null, null)
        {
        }

        public ColumnValue(string columnName, string parameterName, object value, System.Type type, int? columnSize)
        {
            _columnName = columnName;
            _parameterName = parameterName;
            _value = value;
            _type = type;
            _columnSize = columnSize;
        }

        public string ColumnName => _columnName;
        public string ParameterName => _parameterName;
        public object Value => _value;
        public int? ColumnSize => _columnSize;
    }
}
