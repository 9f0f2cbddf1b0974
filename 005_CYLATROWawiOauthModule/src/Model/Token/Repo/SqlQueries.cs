/*
 * Keeps the SQL text for the OAuth token table. Parameter names are constants so callers bind them
 * as @pk, @c and @reason.
 */
namespace CYLATRO.Wawi.Oauth.Module.Model.Token.Repo;

internal class SqlQueries
{
    internal const string TableName = "dbo.tOauthToken";
    internal const string PkParam = "pk";
    internal const string ConfigIdParam = "c";
    internal const string InvalidationReasonParam ="reason";

    internal const string GetAll = $"SELECT * FROM {TableName}";

    internal const string GetById = $"SELECT * FROM {TableName} WHERE kOauthToken = @{PkParam}";

    internal const string GetByConfigId = $"SELECT * FROM {TableName} WHERE cConfigId = @{ConfigIdParam}";

    internal const string DeleteById = $"DELETE FROM {TableName} WHERE kOauthToken = @{PkParam}";

    internal const string DeleteByConfigId = $"DELETE FROM {TableName} WHERE cConfigId = @{ConfigIdParam}";

    /// <summary>
    /// Writes the reason into nInvalid; ToToken treats any positive value as invalid.
    /// </summary>
    internal const string Invalidate =
        $"UPDATE {TableName} SET nInvalid = @{InvalidationReasonParam} WHERE kOauthToken = @{PkParam}";

    /// <summary>
    /// The inner join lists only configs that have a token row, giving each one's id, name, invalid
    /// value and expiry.
    /// </summary>
    internal const string GetStatus = """
SELECT
    cId,
	cName,
	nInvalid,
	dValidUntil
FROM dbo.tOauthConfig
JOIN dbo.tOauthToken ON tOauthToken.cConfigId = tOauthConfig.cId
""";
}
