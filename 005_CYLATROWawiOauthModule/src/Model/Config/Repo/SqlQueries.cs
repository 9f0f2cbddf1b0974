/*
 * Holds the SQL text for the OAuth config table. Each by-id query binds @id against the cId
 * column, so commands must add a parameter named by IdParam.
 */
using System.Runtime.CompilerServices;

namespace CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;

internal static class SqlQueries
{
    internal const string TableName = "dbo.tOauthConfig";

    internal const string IdParam = "id";

    internal const string GetAll = $"SELECT * FROM {TableName}";

    internal const string GetById = $"SELECT * FROM {TableName} WHERE cId = @{IdParam}";

    internal const string DeleteById = $"DELETE FROM {TableName} WHERE cId = @{IdParam}";
}
