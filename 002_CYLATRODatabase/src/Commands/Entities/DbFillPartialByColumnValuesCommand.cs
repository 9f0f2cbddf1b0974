/*
 * Fills an IDbResult with only the named columns of an entity type's mapped table, optionally
 * filtered by an AND of column conditions. The constructor validates the result, the values and
 * the enum, copies the values, and resolves the table mapping from the result's Type. Execute
 * builds a SELECT from the column list, with a WHERE clause only when there are values. It then
 * binds the values as parameters and fills the result through a single-result-set reader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DbFillPartialByColumnValuesCommand : IDbFillCommand
    {
        /// <summary>
        /// Joined with commas into the select list exactly as given, with no escaping or lookup in
        /// the mapping.
        /// </summary>
        private readonly IEnumerable<string> _columns;
        private readonly IDbResult _entities;
        private readonly MissingPropertiesAction _missingPropertiesAction;
        private readonly TypeMapping _typeMapping;
        private readonly IReadOnlyCollection<IDbValue> _values;

        public DbFillPartialByColumnValuesCommand(IDbResult entities, IEnumerable<IDbValue> values, IEnumerable<string> columns, MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore)
        {
            if (entities == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
            {
                throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int) missingPropertiesAction, typeof(MissingPropertiesAction));
            }

            _entities = entities;
            _columns = columns;
            _missingPropertiesAction = missingPropertiesAction;
            // The values are copied once so that Any, Select and AddParameter all work on the same
            // items.
            _values = values.ToList();
            _typeMapping = TypeMappingLocator.Instance.GetFor(entities.Type);
        }

        public int Execute(IDatabaseConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            // The format placeholders do not follow text order: {0} is the table, {1} is the
            // conditions and {2} is the column list. For example, with columns a and b and one
            // value, the first branch gives SELECT a, b FROM, then the table, then WHERE, then
            // that value's assignment string.
            string commandText = _values.Any()
                ? string.Format("SELECT {2} FROM {0} WHERE {1}", _typeMapping.QualifiedTableName, string.Join(" AND ", _values.Select(value => value.ToAssignmentString())), string.Join(", ", _columns))
                : string.Format("SELECT {1} FROM {0}", _typeMapping.QualifiedTableName, string.Join(", ", _columns));

            IDbCommand command = connection.CreateCommand(commandText);

            command.AddParameter(_values);

            return connection.Fill(_entities, command, _missingPropertiesAction, ResultSetReaderStrategyLocator.Instance.SingleResultSet);
        }
    }
}
