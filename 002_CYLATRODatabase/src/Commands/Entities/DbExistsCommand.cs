/*
 * Checks whether a row with the entity's key values exists. It builds a SELECT TOP(1) 1 with one
 * ANDed condition per key column and binds the key values as parameters.
 */
using System.Text;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DbExistsCommand : EntityCommandBase, IDbExistsCommand
    {
        public DbExistsCommand(object entity) : base(entity)
        {
        }

        public bool Execute(IDatabaseConnection connection)
        {
            var existsColumns = ColumnValues.CreateByIdentity(Entity, TypeMapping);

            var sb = new StringBuilder();
            sb.Append("SELECT TOP(1) 1 FROM ").Append(existsColumns.QualifiedTableName).Append(" WHERE ");
            var isFirst = true;
            foreach (var value in existsColumns)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    sb.Append(" AND ");
                }

                sb.Append(value.ToAssignmentString());
            }

            var command = connection.CreateCommand(sb.ToString());
            DbCommandHelpers.AddParameter(command, existsColumns);

            var result = connection.ExecuteScalar<int?>(command);

            // No matching row yields no result, so the null case maps to false; any non-zero
            // scalar counts as present.
            return (result ?? 0) != 0;
        }
    }
}
