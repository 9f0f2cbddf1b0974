/*
 * Runs a query and parameters supplied by the caller, and fills an IDbResult from the single
 * result set. The constructor checks only the parameter sequence and that the query is non-empty.
 * It keeps the sequence as given, without copying it. Execute adds those parameter objects to a
 * fresh command, calls Fill, and removes the parameters from the command again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DbFillByQueryCommand : IDbFillCommand
    {
        private readonly IDbResult _entities;
        private readonly MissingPropertiesAction _missingPropertiesAction;
        /// <summary>
        /// Stored as given, so a lazy sequence is enumerated again on every Execute.
        /// </summary>
        private readonly IEnumerable<IDbDataParameter> _parameters;
        private readonly string _query;

        public DbFillByQueryCommand(IDbResult entities, string query, IEnumerable<IDbDataParameter> parameters, MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            _entities = entities;
            _query = query;
            _parameters = parameters;
            _missingPropertiesAction = missingPropertiesAction;
        }

        public int Execute(IDatabaseConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            IDbCommand command = connection.CreateCommand(_query);

            foreach (IDbDataParameter parameter in _parameters)
            {
                command.Parameters.Add(parameter);
            }

            // Declared outside the try so that Fill's count can be returned after the finally
            // block has run.
            int result;
            try
            {
                result = connection.Fill(_entities, command, _missingPropertiesAction, ResultSetReaderStrategyLocator.Instance.SingleResultSet);
            }
            finally
            {
                // Clearing releases the parameter objects from this command so the same instances can
                // be added to another command on a later Execute; this step also runs when Fill
                // throws.
                command.Parameters.Clear();
            }
            return result;
        }
    }
}
