/*
 * Loads every column of an entity type's mapped table into an IDbResult, optionally filtered by an
 * AND of column conditions. The constructor checks its arguments, copies the values into a list
 * and resolves the table mapping once from the result's Type. Execute builds the SELECT text,
 * attaches the same values as parameters, and passes the command to the connection's Fill with a
 * single-result-set reader strategy, returning the count that Fill reports.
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
    internal sealed class DbFillByColumnValuesCommand : IDbFillCommand
    {
        private readonly IDbResult _entities;
        private readonly MissingPropertiesAction _missingPropertiesAction;
        private readonly TypeMapping _typeMapping;
        private readonly IReadOnlyCollection<IDbValue> _values;

        public DbFillByColumnValuesCommand(IDbResult entities, IEnumerable<IDbValue> values, MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore)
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
            _missingPropertiesAction = missingPropertiesAction;
            // The values are copied once so that Any, Select and AddParameter in Execute all see
            // the same items, even if the caller's sequence is lazy.
            _values = values.ToList();
            _typeMapping = TypeMappingLocator.Instance.GetFor(entities.Type);
        }

        public int Execute(IDatabaseConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            // With no values, the WHERE clause is left out and the whole table is read. With two
            // values, the text becomes SELECT * FROM, then the table, then WHERE, then each
            // value's own assignment string, joined by AND.
            string commandText = _values.Any()
                ? "SELECT * FROM " + _typeMapping.QualifiedTableName + " WHERE " + string.Join(" AND ", _values.Select(value => value.ToAssignmentString()))
                : "SELECT * FROM " + _typeMapping.QualifiedTableName;

            IDbCommand command = connection.CreateCommand(commandText);

            // The condition text and the bound parameters come from the same value list.
            command.AddParameter(_values);

            return connection.Fill(_entities, command, _missingPropertiesAction, ResultSetReaderStrategyLocator.Instance.SingleResultSet);
        }
    }
}
