using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace CYLATRO.Database
{
    /// <summary>
    /// Eine einfache Klasse, welche die entsprechenden <see cref="DbParameter"/> erstellt und verwendet.
    /// </summary>
    /// <example>
    /// ParameterBuilder builder = new ParameterBuilder();
    /// DbParameter p1 = builder.Next(1);
    /// DbParameter p2 = builder.Next("xyz");
    /// </example>
    public sealed class ParameterBuilder
    {
        private const string ParameterSeparator = ",";
        private const string ParameterPrefix = "@";

        /// <summary>
        /// Counts generated names per builder instance; names repeat only across different
        /// builders.
        /// </summary>
        private int _currentParameter;

        /// <summary>
        /// Liefert den nächsten Parameter
        /// </summary>
        public DbParameter Next(string value)
        {
            // The counter is incremented after use, so the first generated name is @p0, then @p1.
            return Next(ParameterPrefix + "p" + _currentParameter++, value);
        }

        /// <summary>
        /// Liefert den nächsten Parameter
        /// </summary>
        public DbParameter Next(long value)
        {
            return Next(ParameterPrefix  +"p" + _currentParameter++, value);
        }

        /// <summary>
        /// Liefert den nächsten Parameter
        /// </summary>
        /// <param name="value">zu erstellender Wert</param>
        /// <returns>Liefert den nächsten Parameter.</returns>
        public DbParameter Next(int value)
        {
            return Next(ParameterPrefix + "p" + _currentParameter++, value);
        }

        /// <summary>
        /// Liefert den nächsten Parameter mit festem Namen.
        /// </summary>
        /// <param name="parameterName">Name des Parameter</param>
        /// <param name="value">zu erstellender Wert</param>
        /// <returns>Erstellter Parameter</returns>
        public DbParameter Next(string parameterName, string value)
        {
            // Strings are always sent as NVarChar, with no size set here.
            return new SqlParameter(GetParameterName(parameterName), System.Data.SqlDbType.NVarChar)
                {
                    Value = value 
                };
        }

        /// <summary>
        /// Hängt an den übergebenen Namen den Parameterprefix an.
        /// </summary>
        /// <param name="parameterName">Name des Parameters</param>
        /// <returns>Parameternamen inkl. Prefix.</returns>
        private static string GetParameterName(string parameterName)
        {
            // Names with or without a leading @ both end up with exactly one, for example p1
            // becomes @p1.
            if (!parameterName.StartsWith(ParameterPrefix))
                return ParameterPrefix + parameterName;
            return parameterName;
        }

        /// <summary>
        /// Liefert den nächsten Parameter.
        /// </summary>
        /// <param name="parameterName">Name des Parameter</param>
        /// <param name="value">zu erstellender Wert</param>
        /// <returns>Liefert den nächsten Parameter.</returns>
        public DbParameter Next(string parameterName, int value)
        {
            return new SqlParameter(GetParameterName(parameterName), System.Data.SqlDbType.Int)
            {
                Value = value
            };
        }

        /// <summary>
        /// Liefert den nächsten Parameter.
        /// </summary>
        /// <param name="parameterName">Name des Parameter</param>
        /// <param name="value">zu erstellender Wert</param>
        /// <returns>Liefert den nächsten Parameter.</returns>
        public DbParameter Next(string parameterName, long value)
        {
            return new SqlParameter(GetParameterName(parameterName), System.Data.SqlDbType.BigInt)
            {
                Value = value
            };
        }

        /// <summary>
        /// Erstellt eine Stringliste aller erstelltern Parameternamen getrennt durch ein Komma.
        /// </summary>
        /// <param name="parameters">Parameterliste</param>
        /// <returns>Stringliste der Parameternamen</returns>
        public static string CreateParameterStringList(IList<DbParameter> parameters)
        {
            // The names are joined without a space, for example "@p0,@p1", ready for an IN list.
            return string.Join(ParameterSeparator, parameters.Select(x => x.ParameterName));
        }

        /// <summary>
        /// Erstellt für alle  Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/>.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <returns>Liste der entsprechenden Parameter.</returns>
        public IList<DbParameter> NextAll<T>(IEnumerable<T> objectSet, Func<T, int> fieldSelector)
        {
            // ToList runs the selector right away, so the numbering follows the order of objectSet
            // at call time.
            return objectSet.Select(x => this.Next(fieldSelector(x))).ToList();
        }

        /// <summary>
        /// Erstellt für alle  Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/>.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <returns>Liste der entsprechenden Parameter.</returns>
        public IList<DbParameter> NextAll<T>(IEnumerable<T> objectSet, Func<T, long> fieldSelector)
        {
            return objectSet.Select(x => this.Next(fieldSelector(x))).ToList();
        }

        /// <summary>
        /// Erstellt für alle  Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/>.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <returns>Liste der entsprechenden Parameter.</returns>
        public IList<DbParameter> NextAll<T>(IEnumerable<T> objectSet, Func<T, string> fieldSelector)
        {
            return objectSet.Select(x => this.Next(fieldSelector(x))).ToList();
        }

        /// <summary>
        /// Erstellt für alle  Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/> und liefert als Tuple<see cref="Tuple"/> mit dem DbParameter und einem String mit den einzelnen Parameternamen getrennt durch ein Komma.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <returns>Tuple <see cref="Tuple"/> mit den erstellten Parametern und den Parameternamen getrennt durch Komma.</returns>
        public static (IList<DbParameter> parameters, string parameterList) CreateParameters<T>(IEnumerable<T> objectSet, Func<T, string> fieldSelector)
        {
            // A fresh builder means the names start again at @p0; pass a shared builder to combine
            // several lists in one command.
            return CreateParameters(objectSet, fieldSelector, new ParameterBuilder());
        }

        /// <summary>
        /// Erstellt mit dem angegebenen <paramref name="parameterBuilder"/> für alle Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/> und liefert als Tuple<see cref="Tuple"/> mit dem DbParameter und einem String mit den einzelnen Parameternamen getrennt durch ein Komma.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <param name="parameterBuilder">Der zu verwendende Parametererzeuger</param>
        /// <returns>Tuple <see cref="Tuple"/> mit den erstellten Parametern und den Parameternamen getrennt durch Komma.</returns>
        public static (IList<DbParameter> parameters, string parameterList) CreateParameters<T>(IEnumerable<T> objectSet, Func<T, string> fieldSelector, ParameterBuilder parameterBuilder)
        {
            // Parameters and the name list come from the same list, so their order matches.
            var parameters = parameterBuilder.NextAll(objectSet, fieldSelector);
            var parameterNames = CreateParameterStringList(parameters);
            return (parameters, parameterNames);
        }

        /// <summary>
        /// Erstellt für alle  Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/> und liefert als Tuple<see cref="Tuple"/> mit dem DbParameter und einem String mit den einzelnen Parameternamen getrennt durch ein Komma.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <returns>Tuple <see cref="Tuple"/> mit den erstellten Parametern und den Parameternamen getrennt durch Komma.</returns>
        public static (IList<DbParameter> parameters, string parameterList) CreateParameters<T>(IEnumerable<T> objectSet, Func<T, long> fieldSelector)
        {
            // Always starts a new builder, so these names start at @p0.
            var builder = new ParameterBuilder();
            var parameters = builder.NextAll(objectSet, fieldSelector);
            var parameterNames = CreateParameterStringList(parameters);
            return (parameters, parameterNames);
        }

        /// <summary>
        /// Erstellt für alle  Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/> und liefert als Tuple<see cref="Tuple"/> mit dem DbParameter und einem String mit den einzelnen Parameternamen getrennt durch ein Komma.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <returns>Tuple <see cref="Tuple"/> mit den erstellten Parametern und den Parameternamen getrennt durch Komma.</returns>
        public static (IList<DbParameter> parameters, string parameterList) CreateParameters<T>(IEnumerable<T> objectSet, Func<T, int> fieldSelector)
        {
            // As with the string overload, the names start at @p0 unless a builder is passed in.
            return CreateParameters(objectSet, fieldSelector, new ParameterBuilder());
        }

        /// <summary>
        /// Erstellt mit dem angegebenen <paramref name="parameterBuilder"/> für alle Parameterobjekte der ObjectSet einen neuen DbParameter anhand des <paramref name="fieldSelector"/> und liefert als Tuple<see cref="Tuple"/> mit dem DbParameter und einem String mit den einzelnen Parameternamen getrennt durch ein Komma.
        /// </summary>
        /// <typeparam name="T">Der generische Datentyp der Objektliste</typeparam>
        /// <param name="objectSet">Objektliste</param>
        /// <param name="fieldSelector">Entsprechende Feld aus der Objektliste</param>
        /// <param name="parameterBuilder">Der zu verwendende Parametererzeuger</param>
        /// <returns>Tuple <see cref="Tuple"/> mit den erstellten Parametern und den Parameternamen getrennt durch Komma.</returns>
        public static (IList<DbParameter> parameters, string parameterList) CreateParameters<T>(IEnumerable<T> objectSet, Func<T, int> fieldSelector, ParameterBuilder parameterBuilder)
        {
            var parameters = parameterBuilder.NextAll(objectSet, fieldSelector);
            var parameterNames = CreateParameterStringList(parameters);
            return (parameters, parameterNames);
        }
    }
}
