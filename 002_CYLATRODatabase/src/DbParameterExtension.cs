using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database
{
    /// <summary>
    /// Diese Klasse bietet Erweiterungsmethoden für die Klassen <see cref="IDataParameter"/> und <see cref="SqlParameter"/>.
    /// </summary>
    internal static class DbParameterExtension {
        private const string IndentLevelOne = "    ";
        private const string IndentLevelTwo = "        ";

        /// <summary>
        /// Ruft den Wert des Parameters gekürzt ab.
        /// </summary>
        /// <param name="parameter">Der abzurufende Parameter.</param>
        /// <returns>Den auf maximal 1024 Zeichen gekürzten Wert des Parameters.</returns>
        internal static string GetValueLogStringShort(this IDataParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));

            // Null and DBNull values become "NULL" before shortening, so the result is never null;
            // only text beyond 1024 characters is cut.
            return Shorten(GetValueLogString(parameter));
        }

        /// <summary>
        /// Ruft den Namen des Parameters ab.
        /// </summary>
        /// <param name="parameter">Der abzurufende Parameter..</param>
        /// <returns>Den Namen des Parameters.</returns>
        internal static string GetNameLogString(this IDataParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));

            return parameter.ParameterName;
        }

        /// <summary>
        /// Ruft den Namen, bei Tabellenparametern den Typ, und den Wert des Parameters ab.
        /// </summary>
        /// <example>
        /// An das <paramref name="parameter"/> wird "p1", als <see langword="String"/>übergeben.
        /// Das Ergebnis nach Verarbeitung ist "p1 = 'p'"
        /// </example>
        /// <param name="parameter">Der abzurufende Parameter.</param>
        /// <returns>Den Namen und den Wert des Parameters.</returns>
        internal static string GetLogString(this IDataParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));

            var dataTypeString = "";
            // Only table-valued parameters get a type name in the log line, for example "@ids
            // dbo.IdList = {...}", so the logged value can be read against its table type.
            if (parameter.Value is IEnumerable<SqlDataRecord>)
            {
                var param = parameter as SqlParameter;
                if (param != null)
                {
                    dataTypeString = param.TypeName + " ";
                }
                else
                {
                    // A non-SqlParameter carries no TypeName, so a fixed marker keeps the log line
                    // in the same "name type = value" form.
                    dataTypeString = "UNKNOWN_TYPE_NAME ";
                }
            }

            var result = GetNameLogString(parameter) + " " + dataTypeString + "= " + GetValueLogString(parameter);

            return result;
        }

        /// <summary>
        /// Writes one table row as an indented block with one "name = value" line per field, using
        /// the same value formatting as scalar parameters.
        /// </summary>
        private static string Dump(SqlDataRecord record)
        {
            var sb = new StringBuilder();

            sb.Append(IndentLevelOne);
            sb.AppendLine("{");

            for (var i = 0; i < record.FieldCount; i++)
            {
                sb.Append(IndentLevelTwo);
                sb.AppendFormat("{0} = {1}{2}", record.GetName(i), GetValueLogStringInternal(record.GetValue(i)), Environment.NewLine);
            }

            sb.Append(IndentLevelOne);
            sb.Append('}');

            return sb.ToString();
        }

        /// <summary>
        /// Renders a value as SQL-literal-like text for logs, so a logged command can be read
        /// almost as it would run.
        /// </summary>
        private static string GetValueLogStringInternal(object value)
        {
            // DBNull and null both render as NULL; this check must come before the type switch,
            // because DBNull would otherwise fall through to the invariant-culture formatting at
            // the end.
            if (Equals(value, DBNull.Value) || value == null)
            {
                return "NULL";
            }

            switch (value)
            {
                case bool b:
                    // Booleans are shown as 1 and 0, as SQL Server bit values are written.
                    return b ? "1" : "0";
                case string _:
                    // Doubling single quotes keeps the literal well formed, for example O'Neil
                    // becomes 'O''Neil'.
                    return "'" + value.ToString().Replace("'", "''") + "'";
                case DateTime time when time == DateTime.MinValue:
                    // DateTime.MinValue is logged as NULL, matching ConvertToSqlValue, which sends
                    // it as DBNull.
                    return "NULL";
                case DateTime time:
                    // A fixed, culture-independent pattern, for example '2020-01-31 14:05:00';
                    // fractions of a second are not shown.
                    return $"'{time:yyyy-MM-dd HH:mm:ss}'";
                // Parameter besser als Byteangabe oder als String angeben.
                case byte[] bytes when bytes.Length > 0x00004000 /*16k*/:
                    // Arrays over 16384 bytes only show their length, so large binary values do
                    // not flood the log.
                    return "byte[" + bytes.Length + "]";
                // Anzeige als String mit '-Zeichen.
                case byte[] bytes:
                    // BitConverter yields pairs such as "0A-FF"; style 2 of CONVERT reads hex text
                    // without a 0x prefix.
                    return "CONVERT(varbinary(max), '" + BitConverter.ToString(bytes).Replace("'", "''") + "', 2)";
                case IEnumerable<SqlDataRecord> enumerable:
                    // Each row is dumped on its own; the whole table is wrapped in an outer pair
                    // of braces on separate lines.
                    return string.Join(Environment.NewLine, (new[] { "{" }).Concat(enumerable.Select(Dump)).Concat(new[] { "}" }));
            }

            // The invariant culture keeps decimal points as dots, for example 1.5 rather than 1,5.
            return string.Format(CultureInfo.InvariantCulture, "{0}", value);
        }

        private static string GetValueLogString(this IDataParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));

            return GetValueLogStringInternal(parameter.Value);
        }

        /// <summary>
        /// Kürzt die Eingabe auf maximal 1024 Zeichen.
        /// </summary>
        /// <param name="input">Die zu kürzende Eingabe.</param>
        /// <returns>Die gekürzte Eingabe.</returns>
        private static string Shorten(string input)
        {
            if (input.Length <= 1024)
                return input;

            // The appended " ..." marks a cut value, so a shortened result is 1028 characters
            // long.
            return input.Substring(0, 1024) + " ...";
        }
    }
}
