using CYLATRO.Data.Contracts.Keys;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using CYLATRO.Keys;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database
{
    /// <summary>
    /// Implements the <see cref="IDbValue"/> interface.
    /// </summary>
    /// <seealso cref="IDbValue" />
    [ExcludeFromCodeCoverage]
    public class DbValue : IDbValue
    {
        private IDbDataParameter _parameter;
        private readonly object _value;

        /// <summary>
        /// Ruft die eindeutige Identifikation der koppelnden Parameter ab.
        /// </summary>
        public string ParameterName { get; }

        /// <summary>
        /// Ruft die eindeutige Identifikation der korrespondierenden Spalten ab.
        /// </summary>
        public string ColumnName { get; }

        /// <summary>
        /// Ruft den zugrundeliegenden Wert ab.
        /// </summary>
        public object Value 
        { 
            get
            {
                // For output and return parameters the value is read back from the bound parameter
                // after execution; before Connect, or for input parameters, the stored value is
                // returned.
                return _parameter != null && Direction != ParameterDirection.Input
                    ? _parameter.Value
                    : _value;
            }
        }

        /// <summary>
        /// Ruft den von manchen Datenbanken benötigten Speicherbereich ab oder legt diesen fest.
        /// </summary>
        public int? Size { get; set; }

        /// <summary>
        /// Ruft generische Datentyp des Parameters ab oder legt diesen fest.
        /// </summary>
        public DbType? DbType { get; private set; }

        /// <summary>
        /// Ruft den speziellen SQL-Server-Datentyp des Parameters ab.
        /// </summary>
        public SqlDbType? SqlDbType { get; }

        /// <summary>
        /// Ruft den aktuellen Wert konvertiert für die Verwendung in SQL ab wird.
        /// </summary>
        public object GetSqlValue()
        {
            // A missing Size counts as 0, which means strings are not cut.
            return ConvertToSqlValue(_value, Size ?? 0);
        }

        /// <summary>
        /// Ruft den von C# verwendeten Datentyp des Parameters ab.
        /// </summary>
        public Type Type { get;}

        /// <summary>
        /// Ruft den Typ des Wertes des Parameters ab
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Ruft die Richtung des Parameters ab oder legt diese fest.
        /// </summary>
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DbValue"/>-Klasse.
        /// </summary>
        /// <param name="name">
        /// Die eindeutige Identifikation der koppelnden Parameter.
        /// Die eindeutige Identifikation der korrespondierenden Spalten wird aus dem <paramref name="name"/> erstellt.
        /// </param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <param name="type">Der hinterlegte generische Datentyp.</param>
        private DbValue(string name, object value, Type type)
        {
            // The name is normalized twice: @firstName as parameter, FirstName as column.
            if(name == null)
                throw new ArgumentNullException(nameof(name));
            
            ParameterName = ToParameterName(name);
            ColumnName = ToColumnName(name);
            _value = value;
            DbType = null;
            Type = type;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DbValue"/>-Klasse.
        /// </summary>
        /// <param name="name">Der hinterlegte Name.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <param name="type">Der hinterlegte generische Datentyp.</param>
        private DbValue(string name, object value, DbType type)
        {
            if(name == null)
                throw new ArgumentNullException(nameof(name));
            
            ParameterName = ToParameterName(name);
            ColumnName = ToColumnName(name);
            _value = value;
            Type = null;
            DbType = type;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DbValue"/>-Klasse.
        /// </summary>
        /// <param name="name">Der hinterlegte Name.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <param name="type">Der hinterlegte spezielle SQL-Server-Datentyp des Parameters.</param>
        private DbValue(string name, object value, SqlDbType type)
        {
            if(name == null)
                throw new ArgumentNullException(nameof(name));
            
            ParameterName = ToParameterName(name);
            ColumnName = ToColumnName(name);
            _value = value;
            Type = null;
            SqlDbType = type;
        }

        /// <summary>
        /// Erstellt einen trivialen <see cref="IDbValue"/>-Parameter.
        /// </summary>
        /// <param name="parameterName">Der hinterlegte Name.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <typeparam name="T">Der hinterlegte generische Datentyp.</typeparam>
        /// <returns>Der erstellte Parameter.</returns>
        public static IDbValue Create<T>(string parameterName, T value)
        {
            // For null or DBNull the static type T is kept, so a typed null such as a null string
            // still has a usable type for Connect.
            var type = value == null || Equals(value, DBNull.Value)
                ? typeof(T)
                : value.GetType();
            return new DbValue(parameterName, value, type);
        }

        /// <summary>
        /// Erstellt einen allgemeinen <see cref="IDbValue"/>-Parameter.
        /// </summary>
        /// <param name="parameterName">Der hinterlegte Name.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <returns>Der erstellte Parameter.</returns>
        public static IDbValue Create(string parameterName, object value)
        {
            // Without a value there is no type, so Connect has nothing but a null Type to map
            // from.
            var type = value == null || Equals(value, DBNull.Value) ? null : value.GetType();
            return new DbValue(parameterName, value, type);
        }

        /// <summary>
        /// Erstellt einen speziellen <see cref="IDbValue"/>-Parameter.
        /// </summary>
        /// <param name="parameterName">Der hinterlegte Name.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <param name="type">Der spezielle hinterlegte generische Datentyp.</param>
        /// <param name="size">Eine optionale Speichergröße.</param>
        /// <param name="direction">Flag, ob der Parameter in oder von der Datenbank hereinkommt</param>
        /// <returns>Der erstellte Parameter.</returns>
        public static IDbValue Create(string parameterName, object value, Type type, int? size = null, ParameterDirection direction = ParameterDirection.Input)
        {
            return new DbValue(parameterName, value, type)
            {
                Size = size,
                Direction = direction
            };
        }

        /// <summary>
        /// Erstellt einen speziellen <see cref="IDbValue"/>-Parameter.
        /// </summary>
        /// <param name="parameterName">Der hinterlegte Name.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <param name="type">Der spezielle hinterlegte generische Datentyp.</param>
        /// <param name="size">Eine optionale Speichergröße.</param>
        /// <param name="direction">Flag, ob der Parameter in oder von der Datenbank hereinkommt</param>
        /// <returns>Der erstellte Parameter.</returns>
        public static IDbValue Create(string parameterName, object value, DbType type, int? size = null, ParameterDirection direction = ParameterDirection.Input)
        {
            return new DbValue(parameterName, value, type)
            {
                Size = size,
                Direction = direction
            };
        }

        /// <summary>
        /// Erstellt einen trivialen <see cref="IDbValue"/>-Parameter.
        /// </summary>
        /// <param name="columnInfo">Die zu erstellende Tabellenspalte.</param>
        /// <param name="value">Der hinterlegte Wert.</param>
        /// <param name="suffix">Das optionale Suffix an den <paramref name="columnInfo"/>-Namen.</param>
        /// <returns>Der erstellte Parameter.</returns>
        public static IDbValue Create(IColumnInfo columnInfo, object value, string suffix = null)
        {
            // A present value decides the type by its runtime type; only null or DBNull falls back
            // to the column's declared type.
            var type = value == null || Equals(value, DBNull.Value)
                ? columnInfo.SqlDbType
                : Conversion.Conversion.SqlDbTypeConvert.FromType(value.GetType());
            var dbType = value == null || Equals(value, DBNull.Value)
                ? columnInfo.DbType
                : Conversion.Conversion.DbTypeConvert.ConvertToDbType(Conversion.Conversion.SqlDbTypeConvert.FromType(value.GetType()));

            // The suffix tells apart several parameters for the same column, for example Name and
            // Name_old.
            return new DbValue(string.IsNullOrEmpty(suffix) ? columnInfo.ColumnName : columnInfo.ColumnName + suffix, value, type)
            {
                // Fügt die zusätzlichen Informationen bezüglich des expliziten Tabellenspaltentyps hinzu.
                Size = columnInfo.MaxLength,
                DbType = dbType
            };
        }

        /// <summary>
        /// Erstellt einen <see cref="IDbValue"/>-Parameter anhand eines Parameters.
        /// </summary>
        /// <param name="parameter">Der relevante Parameter.</param>
        /// <returns>Der erstellte Parameter.</returns>
        public static IDbValue Create(IDataParameter parameter)
        {
            switch (parameter)
            {
                // SqlParameter is checked first because it is also an IDbDataParameter; the order
                // keeps its SqlDbType and TypeName.
                case SqlParameter p:
                    return new DbValue(parameter.ParameterName, parameter.Value, p.SqlDbType)
                    {
                        Size = p.Size,
                        Direction = parameter.Direction,
                        TypeName = p.TypeName
                    };
                case IDbDataParameter p:
                    return new DbValue(parameter.ParameterName, parameter.Value, parameter.DbType)
                    {
                        Size = p.Size,
                        Direction = parameter.Direction
                    };
                default:
                    return new DbValue(parameter.ParameterName, parameter.Value, parameter.DbType)
                    {
                        Direction = parameter.Direction
                    };
            }
        }

        /// <summary>
        /// Erstellt den konvertierten Wert samt angegebener Länge.
        /// </summary>
        public static object ConvertToSqlValue(object value, int maxLength = 0)
        {
            // DateTime.MinValue is sent as DBNull, the same way the log shows it as NULL.
            if (value == null || Equals(value, DBNull.Value) || Equals(value, DateTime.MinValue))
                return DBNull.Value;
            // A maxLength of 0 or less means no limit; for example "abcdef" with maxLength 4
            // becomes "abcd".
            if (maxLength > 0 && value is string s && s.Length > maxLength)
                return s.Substring(0, maxLength);

            // Runden double- und float-Datentypen auf 8 Nachkommastellen.
            switch (value)
            {
                // The double goes through decimal, so the parameter value becomes a decimal, for
                // example 0.123456789 becomes 0.12345679.
                case double d: return Math.Round((decimal) d, 8, MidpointRounding.AwayFromZero);
                case float f: return Math.Round((decimal) f, 8, MidpointRounding.AwayFromZero);
            }

            return value;
        }

        /// <summary>
        /// Erstellt einen Table-valued Parameter
        /// </summary>
        /// <param name="name">the name of the type</param>
        /// <param name="tableType">the value of the type</param>
        /// <returns>The DB value representing a table valued type</returns>
        public static IDbValue Create(string name, IUserDefinedTableType tableType)
        {
            return new DbValue(name, tableType, System.Data.SqlDbType.Structured) { TypeName = tableType.Name };
        }

        /// <summary>
        /// Erstellt einen Table-valued Parameter
        /// </summary>
        /// <param name="name">the name of the type</param>
        /// <param name="tableType">the value of the type</param>
        /// <param name="typeName">the name of the tabletype in the database</param>
        /// <returns>The DB value representing a table valued type</returns>
        public static IDbValue Create(string name, IEnumerable<SqlDataRecord> tableType, string typeName)
        {
            return new DbValue(name, tableType, System.Data.SqlDbType.Structured) { TypeName = typeName };
        }

        /// <summary>
        /// Erstellt eine Sammlung von Parametern anhand von Identitäten-Schlüsseln.
        /// </summary>
        /// <param name="keys">Der relevante Identitäten-Schlüssel.</param>
        /// <param name="prefix">Das zu verwendende Präfix der Namensschemata.</param>
        /// <returns>Die erstellte Sammlung von Parametern.</returns>
        public static IList<IDbValue> CreateAnonymousParametersFromKeys(IEnumerable<ISimpleIdentityKey> keys, string prefix = "p_")
        {
            // Each key contributes its identifier as one anonymous parameter, named p_0, p_1 and
            // so on in key order.
            return CreateAnonymousParameters(keys.Select(key => (object)key.GetIdentifier()), prefix);
        }

        /// <summary>
        /// Erstellt eine Sammlung von anonyme Parameter.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Werte.</typeparam>
        /// <param name="values">Die relevanten Werte.</param>
        /// <param name="prefix">Das zu verwendende Präfix der Namensschemata.</param>
        /// <returns>Die erstellte Sammlung von anonyme Parameter.</returns>
        public static IList<IDbValue> CreateAnonymousParameters<T>(IEnumerable<T> values, string prefix = "p_")
        {
            // Names are numbered from 0 in enumeration order; ToParameterName later turns p_0 into
            // @p_0.
            return values.Select((value, index) => Create(string.Format("{0}{1}", prefix, index), value)).ToList();
        }

        /// <summary>
        /// Konvertiert eine Objektname in einen Spaltenname.
        /// </summary>
        public static string ToColumnName(string name)
        {
            // The first character is indexed after trimming, so the name must keep at least one
            // character besides @, [ and ].
            var sb = new StringBuilder(name.Trim('@', '[', ']'));
            // For example "@firstName" and "[firstName]" both become "FirstName".
            sb[0] = sb[0].ToString().ToUpperInvariant()[0];
            return sb.ToString();
        }

        /// <summary>
        /// Konvertiert eine Objektname in einen Parametername.
        /// </summary>
        public static string ToParameterName(string name)
        {
            // For example "[Order.Id]" becomes "@order_Id"; dots are replaced because they cannot
            // stand in a parameter name.
            var sb = new StringBuilder(name.Trim('@', '[', ']'));
            sb[0] = sb[0].ToString().ToLowerInvariant()[0];
            sb.Insert(0, '@');
            sb.Replace(".", "_");
            return sb.ToString();
        }

        /// <summary>
        /// Konnektiert den zugrundeliegenden Wert mit den entsprechenden Parameter.
        /// </summary>
        /// <param name="parameter">Die relevante Parameter.</param>
        public void Connect(IDbDataParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));
            var sqlParameter = parameter as SqlParameter;
            parameter.ParameterName = ParameterName;
            // Type precedence: explicit SqlDbType for a SqlParameter, then DbType, then a mapping
            // from the .NET type.
            if (SqlDbType != null && sqlParameter != null)
                sqlParameter.SqlDbType = SqlDbType.Value;
            else if (DbType != null)
                parameter.DbType = DbType.Value;
            else if(sqlParameter != null)
                sqlParameter.SqlDbType = Conversion.Conversion.SqlDbTypeConvert.FromType(Type);
            else 
                parameter.DbType = Conversion.Conversion.DbTypeConvert.ConvertToDbType(Conversion.Conversion.SqlDbTypeConvert.FromType(Type));
            parameter.Direction = Direction;
            var size = Size ?? 0;
            // An explicit Size wins; below, a size is derived only when none was set on the
            // parameter.
            if (size > 0)
                parameter.Size = size;
            /*** Länge setzen ***/
            if (parameter.Size <= 0)
            {
                if (parameter.DbType == System.Data.DbType.AnsiString
                    || parameter.DbType == System.Data.DbType.String)
                {   // wurde nichts gesetzt, dann entsprechend setzen
                    if (_value is string stringValue)
                    {
                        // Rounds up to whole blocks of 500 characters, for example 1201 characters
                        // give 1500, so similar strings share one size.
                        int intSize = (int)(Math.Ceiling(stringValue.Length / 500.0) * 500);
                        // Above 4000 no size is set here, leaving the size to the provider.
                        if (intSize <= 4000)
                            parameter.Size = intSize;
                    }
                }
            }
            if (_value is IUserDefinedTableType typedValue)
            {
                // A user-defined table type always brings its own table type name.
                TypeName = typedValue.Name;
            }
            // Any TypeName makes the parameter table-valued; such a value is passed as it stands,
            // without ConvertToSqlValue.
            if (SqlDbType == System.Data.SqlDbType.Structured
                || !string.IsNullOrEmpty(TypeName))
            {
                sqlParameter.SqlDbType = System.Data.SqlDbType.Structured;
                sqlParameter.TypeName = TypeName;
                sqlParameter.Value = _value;
            }
            else
            {
                parameter.Value = ConvertToSqlValue(_value, size);
            }
            // Remembered so that Value can read output values back after execution.
            _parameter = parameter;
        }
    }
}
