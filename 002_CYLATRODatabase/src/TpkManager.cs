using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace CYLATRO.Database
{
    /// <summary>
    /// A manager class for dealing with primary keys.
    /// <remarks>This is a singleton class</remarks>
    /// </summary>
    public class TpkManager
    {
        /// <summary>
        /// Private constructor; use Instance.
        /// </summary>
        private TpkManager() {}

        /// <summary>
        /// Gets an instance of the class
        /// </summary>
        public static readonly TpkManager Instance = new TpkManager();

        /// <summary>
        /// Gets a next primary key of a given table
        /// </summary>
        /// <param name="connection">A database connection</param>
        /// <param name="table">Name of the table</param>
        /// <param name="database">Name of an associated database</param>
        /// <returns>A next primary key value</returns>
        public int GetNextId(IDatabaseConnection connection, string table, string database = null)
        {
            // Single throws unless exactly one key came back.
            return GetNextIds(connection, table, 1, database).Single();
        }

        /// <summary>
        /// Gets a list of next primary keys of a given table
        /// </summary>
        /// <param name="connection">A database connection</param>
        /// <param name="table">Name of the table</param>
        /// <param name="amountOfKeys">Amount of keys to retrieve</param>
        /// <param name="database">Name of an associated database</param>
        /// <returns>A list of next primary key values</returns>
        public IList<int> GetNextIds(IDatabaseConnection connection, string table, int amountOfKeys = 1, string database = null)
        {
            // amountOfKeys is not checked; zero or less produces empty command text.
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            var resultList = new List<int>();

            var command = connection.CreateCommand();

            // Parameter
            command.AddParameter("table", table);

            // One stored-procedure call per key, all in one batch sharing the @table parameter;
            // each call yields its own result set, read in order below.
            command.CommandText = string.Join(";", Enumerable
                .Repeat(GetNextPkSqlQuery(database), amountOfKeys)
                .Select(x => x)
            );

            using (var reader = connection.QueryMultiple(command))
            {
                do
                {
                    // Assumes each result set holds a single int; at least one set is always read.
                    resultList.Add(reader.QueryScalarInt());
                } while (reader.MoveToNextResultSet());
            }

            return resultList;
        }

        private string GetNextPkSqlQuery(string database)
        {
            // Doubling "]" escapes the database name inside the bracketed identifier.
            return string.IsNullOrEmpty(database) ? "EXEC [dbo].[spGetAndUpdatePK] @table" : $"EXEC [{database.Replace("]", "]]")}].[dbo].[spGetAndUpdatePK] @table";
        }
    }
}
