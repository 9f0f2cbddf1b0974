using System.Text;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a database command to check for the existence of an entity, given its identity values.
/// </summary>
internal sealed class DbExistsCommand : EntityCommandBase, IDbExistsCommand
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="DbExistsCommand" /> class.
    /// </summary>
    /// <inheritdoc cref="EntityCommandBase(object)" path="/param" />
    public DbExistsCommand(object entity)
        : base(entity) { }

    /// <inheritdoc cref="IDbExistsCommand.Execute" />
    public bool Execute(IDatabaseConnection connection)
    {
        // Only the identity values of the entity are used, so other columns never affect the
        // existence check.
        var columnValues = ColumnValues.CreateByIdentity(Entity, TypeMapping);
        var commandText = new StringBuilder();
        // TOP(1) 1 stops at the first match and returns the constant 1, so the result is either 1
        // or no row at all.
        commandText.Append("SELECT TOP(1) 1 FROM ");
        commandText.Append(columnValues.QualifiedTableName);
        commandText.Append(" WHERE ");

        var first = true;

        foreach (var columnValuee in columnValues)
        {
            // The first condition gets no prefix; each later one is joined with AND, so all
            // identity columns must match.
            if (first)
            {
                first = false;
            }
            else
            {
                commandText.Append(" AND ");
            }

            commandText.Append(columnValuee.ToAssignmentString());
        }

        var dbCommand = connection.CreateCommand(commandText.ToString());
        // The condition text only names the parameters; the values are bound here from the same
        // collection.
        dbCommand.AddParameter(columnValues);

        // No matching row gives a null scalar, which becomes 0 and then false.
        return connection.ExecuteScalar<int?>(dbCommand).GetValueOrDefault() != 0;
    }
}
