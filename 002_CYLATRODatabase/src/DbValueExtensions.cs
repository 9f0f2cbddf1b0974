using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Database
{
    /// <summary>
    /// Diese Klasse bietet Erweiterungsmethoden für die Klassen <see cref="DbValue"/> und <see cref="IDbValue"/>.
    /// </summary>
    public static class DbValueExtensions 
    {
        /// <summary>
        /// Erstellt die Zuweisung des Parameternamens an den Spaltennamen.
        /// </summary>
        public static string ToAssignmentString(this IDbValue value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            // A column name already in brackets is used as it stands; otherwise it is bracketed,
            // for example [Name] = @name.
            return string.Format(value.ColumnName.StartsWith("[") ? "{0} = {1}" : "[{0}] = {1}", value.ColumnName, 
                value.ParameterName);
        }

        /// <summary>
        /// Verkettet alle Parameternamen durch Kommas getrennt.
        /// </summary>
        public static string GetParameterNamesCommaSeparated(this IEnumerable<IDbValue> values)
        {
            return string.Join(", ", values.Select(p => p.ParameterName));
        }
    }
}
