/*
 * Validates inputs against the TypeMapping of one entity type and picks the command class that
 * fits it. Delete commands split by single or composite key, create and create-or-update commands
 * split by the key option of the first key column, and update commands cover all items. Fill and
 * exists commands work on a single entity. The mapping is looked up once in the constructor, and
 * every method works from it. Batch create, delete and update commands are built per chunk from
 * FactorizeInSetsOf and wrapped in batch commands that run the chunks in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.Mapping;

using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database.Commands.Factories
{
    public class EntityDbCommandQueryFactory<T>
    {
        private readonly Type _type;
        /// <summary>
        /// Resolved once in the constructor and never null afterwards, since a missing mapping
        /// throws there.
        /// </summary>
        private readonly TypeMapping _typeMapping;

        public EntityDbCommandQueryFactory(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            _type = type;

            // The mapping is found by the passed Type, not by T, so the two can differ.
            _typeMapping = TypeMappingLocator.Instance.GetFor(type);
            if (_typeMapping == null)
            {
                throw new InvalidOperationException($"Type mapping not found for type: {type.Name}");
            }
        }

        public IDbDeleteCommand GetDeleteCommand(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // Checked before the key columns, so a mapping missing its table name fails with this
            // message first.
            if (string.IsNullOrEmpty(_typeMapping.Table))
            {
                throw new InvalidOperationException($"Invalid type mapping for type: {_typeMapping.Type.Name} - missing table name");
            }

            // The key column count picks the delete form: none throws, exactly one uses
            // SingleKeyDeleteCommand, and two or more use MultipleKeyDeleteCommand.
            switch (_typeMapping.KeyColumns.ToList().Count)
            {
                case 0:
                    throw new InvalidOperationException($"No key columns defined for type {_type.Name}");

                case 1:
                    // Each chunk from FactorizeInSetsOf becomes one delete command; ToList builds
                    // them all here rather than at Execute.
                    return new DbDeleteCommandBatch(items.FactorizeInSetsOf(chunkedItems => new SingleKeyDeleteCommand(chunkedItems.ToList()).Yield<IDbDeleteCommand>()).ToList());

                default:
                    return new DbDeleteCommandBatch(items.FactorizeInSetsOf(chunkedItems => new MultipleKeyDeleteCommand(chunkedItems.ToList()).Yield<IDbDeleteCommand>()).ToList());
            }
        }

        public IDbCreateCommand GetCreateCommand(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            if (string.IsNullOrEmpty(_typeMapping.Table))
            {
                throw new InvalidOperationException($"Invalid type mapping for type: {_typeMapping.Type.Name} - missing table name");
            }

            // A table bound to stored procedures must name a create procedure; tables without a
            // stored procedure mapping skip this check.
            if (_typeMapping.StoredProcedureMapping != null && string.IsNullOrEmpty(_typeMapping.StoredProcedureMapping.CreateSpName))
            {
                throw new InvalidOperationException($"Create access to sp-locked table {_typeMapping.Table} without matching sp");
            }

            // Only the first key column's KeyOptions decides the create strategy, and a table with
            // no key columns counts as None. For example, Tpk on a two-column key becomes Manual,
            // because the Tpk path is taken only with exactly one key column.
            var keyOptions = _typeMapping.KeyColumns.FirstOrDefault()?.Column.KeyOptions ?? KeyOptions.None;
            if (keyOptions == KeyOptions.Tpk && _typeMapping.KeyColumns.Count() != 1)
            {
                keyOptions = KeyOptions.Manual;
            }
            switch (keyOptions)
            {
                case KeyOptions.None:
                case KeyOptions.Manual:
                {
                    // Materializing the items lets an empty input return the shared
                    // DummyDbCreateCommand instead of a real command.
                    var entities = items.ToList();
                    return entities.Any() ? new KeylessCreateCommand(entities) : DummyDbCreateCommand.Instance;
                }
                case KeyOptions.Identity:
                {
                    var entities = items.ToList();
                    return entities.Any() ? new IdentityCreateCommand(entities) : DummyDbCreateCommand.Instance;
                }
                case KeyOptions.Tpk:
                    // Unlike the other cases, an empty input here still yields a batch, holding
                    // whatever FactorizeInSetsOf returns for no items.
                    return new DbCreateCommandBatch(items.FactorizeInSetsOf(chunkedItems => new TpkCreateCommand(chunkedItems.ToList()).Yield<IDbCreateCommand>()).ToList());
                default:
                    // Reached only for KeyOptions values outside the handled cases.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public IDbCreateCommand GetCreateOrUpdateCommand(IEnumerable<T> items, IReadOnlyCollection<string> columnNames)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            if (string.IsNullOrEmpty(_typeMapping.Table))
            {
                throw new InvalidOperationException($"Invalid type mapping for type: {_typeMapping.Type.Name} - missing table name");
            }

            // Any stored procedure mapping rules out create-or-update, even one that names a
            // create procedure.
            if (_typeMapping.StoredProcedureMapping != null)
            {
                throw new NotSupportedException($"CreateOrUpdate does not work on sp protected tables.");
            }

            var keyOptions = _typeMapping.KeyColumns.FirstOrDefault()?.Column.KeyOptions ?? KeyOptions.None;
            // Tpk is refused even when the key has several columns, a case where GetCreateCommand
            // would fall back to Manual.
            if (keyOptions == KeyOptions.Tpk)
            {
                throw new NotSupportedException($"CreateOrUpdate does not work on tpk tables.");
            }

            // Items are materialized once for both branches; an empty list gets
            // DummyDbCreateCommand.
            var entities = items.ToList();
            switch (keyOptions)
            {
                case KeyOptions.None:
                case KeyOptions.Manual:
                    return entities.Any() ? new KeylessCreateOrUpdateCommand(entities, columnNames) : DummyDbCreateCommand.Instance;
                case KeyOptions.Identity:
                    return entities.Any() ? new IdentityCreateOrUpdateCommand(entities, columnNames) : DummyDbCreateCommand.Instance;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public IDbUpdateCommand GetUpdateCommand(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            if (string.IsNullOrEmpty(_typeMapping.Table))
            {
                throw new InvalidOperationException($"Invalid type mapping for type: {_typeMapping.Type.Name} - missing table name");
            }

            // Update needs at least one key column; unlike delete, it does not distinguish single
            // from composite keys.
            if (!_typeMapping.KeyColumns.Any())
            {
                throw new InvalidOperationException($"No key columns defined for type {_type.Name}");
            }

            // Updates always go through a batch built per chunk, with no empty-input shortcut.
            return new DbUpdateCommandBatch(items.FactorizeInSetsOf(chunkedItems => new UpdateCommand(chunkedItems.ToList()).Yield<IDbUpdateCommand>()).ToList());
        }

        public IDbFillCommand GetFillFirstCommand(object entity, IEnumerable<IDbValue> idValues, MissingPropertiesAction missingPropertiesAction)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (idValues == null)
            {
                throw new ArgumentNullException(nameof(idValues));
            }

            // IsDefined rejects integers cast to the enum that match no declared member, so a bad
            // value fails here rather than inside the command.
            if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
            {
                throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int)missingPropertiesAction, typeof(MissingPropertiesAction));
            }

            // First variants wrap the entity in FixedListIgnoreOverflowDbResult and Single
            // variants in FixedListDbResult; that wrapper is the only difference between the
            // matching pairs.
            return new DbFillByColumnValuesCommand(new FixedListIgnoreOverflowDbResult(new[] { entity }), idValues, missingPropertiesAction);
        }

        public IDbFillCommand GetFillPartialFirstCommand(object entity, IEnumerable<IDbValue> idValues, IEnumerable<string> columns, MissingPropertiesAction missingPropertiesAction)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (idValues == null)
            {
                throw new ArgumentNullException(nameof(idValues));
            }

            if (columns == null)
            {
                throw new ArgumentNullException(nameof(columns));
            }

            if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
            {
                throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int)missingPropertiesAction, typeof(MissingPropertiesAction));
            }

            // Same checks as GetFillFirstCommand, plus a non-null columns list passed on to
            // DbFillPartialByColumnValuesCommand.
            return new DbFillPartialByColumnValuesCommand(new FixedListIgnoreOverflowDbResult(new[] { entity }), idValues, columns, missingPropertiesAction);
        }

        public IDbFillCommand GetFillFirstCommand(object entity, string query, IEnumerable<IDbDataParameter> parameters, MissingPropertiesAction missingPropertiesAction)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // The query is checked after the parameters, so when both are missing the parameters
            // error is thrown. An empty parameter sequence is accepted.
            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
            {
                throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int)missingPropertiesAction, typeof(MissingPropertiesAction));
            }

            return new DbFillByQueryCommand(new FixedListIgnoreOverflowDbResult(new[] { entity }), query, parameters, missingPropertiesAction);
        }

        public IDbFillCommand GetFillSingleCommand(object entity, IEnumerable<IDbValue> idValues, MissingPropertiesAction missingPropertiesAction)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (idValues == null)
            {
                throw new ArgumentNullException(nameof(idValues));
            }

            if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
            {
                throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int)missingPropertiesAction, typeof(MissingPropertiesAction));
            }

            return new DbFillByColumnValuesCommand(new FixedListDbResult(new[] { entity }), idValues, missingPropertiesAction);
        }

        public IDbFillCommand GetFillSingleCommand(object entity, string query, IEnumerable<IDbDataParameter> parameters, MissingPropertiesAction missingPropertiesAction)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
            {
                throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int)missingPropertiesAction, typeof(MissingPropertiesAction));
            }

            return new DbFillByQueryCommand(new FixedListDbResult(new[] { entity }), query, parameters, missingPropertiesAction);
        }

        public IDbExistsCommand GetExistsCommand(T entity)
        {
            // For a value type T this null check never fires.
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            // DbExistsCommand builds its WHERE clause from the key columns, so a keyless mapping
            // is refused here; the table name is not checked.
            if (!_typeMapping.KeyColumns.Any())
            {
                throw new InvalidOperationException($"No key columns defined for type {_type.Name}");
            }

            return new DbExistsCommand(entity);
        }
    }
}
