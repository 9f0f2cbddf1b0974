/*
 * Writes a list of entities to the database in chunks. Each entity is serialized into one reused
 * value buffer, mapped to column values and added as a row to the shared table-values builder.
 * Whenever the builder reports that the operation mode calls for execution, the derived class's
 * ExecuteChunk sends the rows gathered so far. Saving events surround the whole run, and changes
 * are accepted only after the last chunk.
 */
using System.Collections;
using System.Data;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Framework.Core.Tools.Serialization.Data;

namespace CYLATRO.Framework.Database.Commands.Entities;

internal abstract class CreateCommandBase : EntitiesDbCommandBase, IDbCreateCommand
{
    protected abstract CYLATRO.Database.TableValuesConstructorBuilder.OperationMode OperationMode { get; }
    protected abstract ColumnMapping[] ColumnMappings { get; }
    protected readonly TableValuesConstructorBuilder TvcBuilder = new TableValuesConstructorBuilder();

    protected CreateCommandBase(IList entities) : base(entities)
    {
    }

    public int Execute(IDatabaseConnection connection, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        PersistenceManager.OnSaving(Entities, SavingEventArgs.Dirty);

        var mapper = new ColumnMapper(TypeMapping.ColumnMappings);
        var locator = DataSerializationHandlerLocator.Instance;
        var serializer = locator.GetFor(Type, ColumnMappings.Select(mapping => mapping.Property.Name));
        // rgValues and rgColumns are both sized and ordered by ColumnMappings, and the Zip below
        // pairs each value with its column by that position.
        var rgValues = new object?[ColumnMappings.Length];
        var rgColumns = ColumnMappings.Select(mapping => mapping.Column.ColumnName).ToArray();
        var startOfLastChunk = 0;

        for (var i = 0; i < Entities.Count; i++)
        {
            var entity = Entities[i];
            serializer.Serialize(entity, rgValues);
            mapper.MapValues(rgColumns, rgValues);
            // The first row in the builder gets no suffix and later rows get their index, so the
            // third row gets "2".
            var suffix = TvcBuilder.Rows > 0 ? TvcBuilder.Rows.ToString() : string.Empty;

            var values = ColumnMappings.Select(mapping => mapping.Column)
                .Zip(rgValues, (ci, value) => DbValue.Create(ci, value, suffix))
                .ToArray();

            TvcBuilder.AppendRow(values);

            if (TvcBuilder.ShouldExecute(OperationMode))
            {
                ExecuteChunk(connection, startOfLastChunk, timeout, logging);
                // ExecuteChunk receives the index of the first entity in the rows just sent, so
                // the next chunk starts at the entity after this one.
                startOfLastChunk = i + 1;
            }
        }

        if (TvcBuilder.Rows > 0)
        {
            ExecuteChunk(connection, startOfLastChunk, timeout, logging);
        }

        ChangeTracker.AcceptChanged(Entities);
        PersistenceManager.OnSaved(Entities, SavedEventArgs.Dirty);

        // Returns the number of entities handed in, not a row count reported by the database.
        return Entities.Count;
    }

    protected abstract void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default);
}
