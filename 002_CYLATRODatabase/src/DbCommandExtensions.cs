using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace CYLATRO.Database
{
    public static class DbCommandExtensions
    {
        /// <summary>
        /// Returns the first parameter created for the value.
        /// </summary>
        public static IDbDataParameter AddParameter<T>(this IDbCommand command, string parameterName, T value)
          => DbCommandHelpers.AddParameter(command, DbValue.Create<T>(parameterName, value)).First();


        public static IDbDataParameter[] AddAnonymousParameter<T>(this IDbCommand command, IEnumerable<T> values, string prefix = null)
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            if (values == null)  throw new ArgumentNullException(nameof(values));

            // Empty or null selects the default "@p".
            if (string.IsNullOrEmpty(prefix))     prefix = "@p";
            else if (!prefix.StartsWith("@"))    prefix = $"@{prefix}";

            // An empty sequence adds no parameters and returns an empty result.
            return DbCommandHelpers.AddParameter(command, values.Select((value, index) => DbValue.Create<T>(index == 0 ? prefix : prefix + index, value)));
        }


        /// <summary>
        /// Füllt dem <see cref="Exception.Data"/> Container auf.
        /// <para>
        /// Folgende Informationen werden hinterlegt:<br />
        /// - Datasource<br />
        /// - Server<br />
        /// - Database<br />
        /// - CommandText<br />
        /// - jeder Parameter des Commands<br />
        /// - Code-Fragment der fehlerauslösenden Zeile
        /// </para>
        /// </summary>
        /// <param name="command">DBCommand mit Daten die verarbeitet oder aufbereitet werden.</param>
        /// <param name="error">Exception bei denen der Fehler ausgelöst wurde.</param>
        [ExcludeFromCodeCoverage]
        internal static void AppendErrorDetails(this IDbCommand command, Exception error)
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            if (error == null)   throw new ArgumentNullException(nameof(error));

            // The connection details (and the handled mark that stops retries) are added by the
            // Execute around the command once it gives up, so a deadlock here can still be retried.
            error.Data["CommandText"] = command.CommandText;

            // Every parameter is cast to SqlParameter, so a command from another provider throws
            // InvalidCastException here while the error details are being collected.
            foreach (var recordParameter in command.Parameters)
                error.Data["Parameter " + ((SqlParameter)recordParameter).GetNameLogString()] = ((SqlParameter)recordParameter).GetValueLogStringShort();

            var sqlException = error as SqlException;
            // The check is false both for non-SQL errors and for a missing line number.
            if (sqlException?.LineNumber > 0)
            {
                error.Data["LineNr"] = sqlException.LineNumber;

                // Empty lines are removed, so LineNumber can point to a different line than the
                // server counted when the text contains blank lines. For example, "a\n\nb" with
                // line 2 yields "b". Because the split also lists "\r" and "\n" separately, a
                // "\r\n" the split does not treat as Environment.NewLine becomes two separators
                // with nothing between them, and that empty piece is dropped as well.
                var lines = command.CommandText.Split(new[] { Environment.NewLine, "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Skip and Take never throw. A line number beyond the text produces an empty
                // fragment.
                error.Data["Codefragment"] = string.Join(Environment.NewLine, lines.Skip(sqlException.LineNumber - 1).Take(1));
            }
        }
    }
}
