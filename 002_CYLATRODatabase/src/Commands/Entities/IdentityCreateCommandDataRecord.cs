/*
 * Inserts a list of entities through the type's create stored procedure, passing all rows at once
 * as a table-valued parameter, and writes the returned identities back into the entities. Execute
 * raises the saving event and serializes each entity's writable, non-key, top-level properties
 * into an object array. ColumnMapper turns those arrays into SqlDataRecord rows, which are sent as
 * a structured parameter of the mapped type name. The ids read from all result sets are paired
 * with entities by position and stored in the key property, through a converter when one exists.
 * Changes are then accepted and the saved event is raised.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using cylatroTools.Serialization.Data;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Converter;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Shared.Converters;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class IdentityCreateCommandDataRecord : EntitiesDbCommandBase, IDbCreateCommand
    {
        private readonly IDataSerializationHandler _identitySerializationHandler;
        private readonly IValueConverter _identityConverter;

        public IdentityCreateCommandDataRecord(IList entities)
            : base(entities)
        {
            _identitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, new[] {TypeMapping.KeyColumns.Single().Property.Name});
            var keyColumn = TypeMapping.KeyColumns.Single();
            // There is no fallback converter here. A null converter selects the branch in Execute
            // that stores the raw int id directly.
            _identityConverter = keyColumn == null ? null : ValueConverterLocator.Instance.GetConverter(keyColumn.Column.Converter, keyColumn.Property.PropertyType);
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            var command = connection.CreateCommand();
            command.CommandType = CommandType.Text;

            // Saving is raised before the values are serialized, so any changes handlers make to
            // the entities are included in what is sent.
            PersistenceManager.OnSaving(Entities, SavingEventArgs.Dirty);

            var storedProcedureMapping = TypeMapping.StoredProcedureMapping;
            Trace.Assert(storedProcedureMapping != null);

            var digester = new ColumnMapper(TypeMapping.ColumnMappings);
            var columnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.IsKeyColumn && !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToList();
            var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, columnMappings.Select(mapping => mapping.Property.Name));
            var outputColumns = columnMappings.Select(mapping => mapping.Column.ColumnName).ToArray();
            // Each array is sized to the column list and filled by a handler built from the same
            // columnMappings order as outputColumns, so array index i lines up with column name i.
            var values = Entities.Cast<object>().Select(entity =>
                                                         {
                                                             object[] values1 = new object[columnMappings.Count];
                                                             serializationHandler.Serialize(entity, values1);
                                                             return values1;
                                                         }).ToArray();
            var sqlDataRecords = digester.MapValuesToSqlDataRecord(outputColumns, values);

            command.CommandText = storedProcedureMapping.CreateSpName;
            command.CommandType = CommandType.StoredProcedure;
            var upsertEntitiesParameter = (SqlParameter) command.CreateParameter();
            upsertEntitiesParameter.Value = sqlDataRecords;
            upsertEntitiesParameter.SqlDbType = SqlDbType.Structured;
            upsertEntitiesParameter.TypeName = storedProcedureMapping.ParameterTypeName;
            command.Parameters.Add(upsertEntitiesParameter);

            // MultipleResultSetsOption.All has the query read every result set the procedure
            // returns, not only the first.
            var identities = connection.Query<IdentityModel>(command, new DbQueryParameters(){MultipleResultSets = ResultSetReaders.MultipleResultSetsOption.All}, timeout: timeout, logging: logging);
            Trace.Assert(identities.Count == Entities.Count);
            if (_identityConverter == null)
            {
                for (int index = 0; index < Entities.Count; index++)
                {
                    _identitySerializationHandler.Deserialize(Entities[index], identities[index].Id);
                }
            }
            else
            {
                for (int index = 0; index < Entities.Count; index++)
                {
                    _identitySerializationHandler.Deserialize(Entities[index], _identityConverter.ConvertBack(identities[index].Id));
                }
            }

            // Changes are accepted and OnSaved is raised only after every entity has its new id.
            // The return value is the entity count, not a row count reported by the server.
            ChangeTracker.AcceptChanged(Entities);
            PersistenceManager.OnSaved(Entities, SavedEventArgs.Dirty);

            return Entities.Count;
        }

        public class IdentityModel
        {
            [Column("Id")]
            public int Id { get; set; }
        }
    }
}
