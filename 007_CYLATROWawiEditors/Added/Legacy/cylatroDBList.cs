using CYLATRO.Database;

namespace cylatroDatabase.classes.cylatroDBClasses;

/// <summary>
/// A list of table rows filled by a query on the current database connection; columns map to the
/// row properties by their Column attributes.
/// </summary>
public abstract class cylatroDBList<T> : List<T>
    where T : new()
{
    public void fillListFromDB(string sql, MissingPropertiesMode missingPropertiesMode, IEnumerable<cylatroDBParameter> parameters)
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        var queryParameters = new DbQueryParameters { MissingPropertiesAction = MissingPropertiesAction.Ignore };
        AddRange(connection.Query<T>(sql, parameters.Select(x => x.ToDbValue()).ToList(), queryParameters));
    }
}
