/*
 * Inserts a list of entities in chunks. Each entity is serialized into one reused value array,
 * turned into a row of named values and appended to a table-values builder. Whenever the builder
 * reports a chunk is due for the subclass's operation mode, the subclass runs that chunk. The
 * saving event fires before any SQL; change acceptance and the saved event come only after every
 * chunk has run.
 */
using System.Collections;
using System.Linq;

using cylatroTools.Serialization.Data;

using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Database.Commands.Entities
{
    internal abstract class CreateCommandBase : EntitiesDbCommandBase, IDbCreateCommand
    {
        protected readonly TableValuesConstructorBuilder TvcBuilder = new TableValuesConstructorBuilder();

        protected CreateCommandBase(IList entities) : base(entities)
        {
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            PersistenceManager.OnSaving(Entities, SavingEventArgs.Dirty);

            var mapper = new ColumnMapper(TypeMapping.ColumnMappings);
            var serializer = DataSerializationHandlerLocator.Instance.GetFor(Type, ColumnMappings.Select(mapping => mapping.Property.Name));
            // One array is reused for every entity, so each row's values are read into DbValue
            // objects by ToArray before the next Serialize call overwrites it.
            var values = new object[ColumnMappings.Length];
            var columnNames = ColumnMappings.Select(mapping => mapping.Column.ColumnName).ToArray();
            var lastProcessed = 0;

            for (var index = 0; index < Entities.Count; index++)
            {
                var entity = Entities[index];
                serializer.Serialize(entity, values);

                mapper.MapValues(columnNames, values);
                // The suffix comes from the number of rows already buffered: the first row gets an
                // empty suffix, and with two rows buffered the next row gets "2".
                var suffix = TvcBuilder.Rows > 0 ? TvcBuilder.Rows.ToString() : string.Empty;
                var dbValues = ColumnMappings.Select(mapping => mapping.Column).Zip(values, (ci, value) => DbValue.Create(ci, value, suffix)).ToArray();

                TvcBuilder.AppendRow(dbValues);

                if (TvcBuilder.ShouldExecute(OperationMode))
                {
                    ExecuteChunk(connection, lastProcessed, timeout, logging);
                    // Records where the next chunk begins; after a chunk ending at index 99 runs,
                    // the next one starts at index 100.
                    lastProcessed = index + 1;
                }
            }

            // Runs the rows left over when the loop ended between chunk boundaries.
            if (TvcBuilder.Rows > 0)
            {
                ExecuteChunk(connection, lastProcessed, timeout, logging);
            }

            ChangeTracker.AcceptChanged(Entities);

            PersistenceManager.OnSaved(Entities, SavedEventArgs.Dirty);

            return Entities.Count;
        }

        protected abstract void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default);
        protected abstract TableValuesConstructorBuilder.OperationMode OperationMode { get; }
        protected abstract ColumnMapping[] ColumnMappings { get; }
    }
}
