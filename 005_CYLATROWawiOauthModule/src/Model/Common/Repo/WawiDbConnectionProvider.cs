using System.Data;
using CYLATRO.Database;

namespace CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;

/// <summary>
/// Wawi <see cref="IConnectionProvider"/> which gets the current db connection from <see cref="DbConnectionManager"/>.
/// </summary>
/// <seealso cref="IConnectionProvider"/>
internal class WawiDbConnectionProvider : IConnectionProvider
{
    /// <summary>
    /// Returns whatever connection the application manager currently holds; disposing is left to
    /// callers.
    /// </summary>
    public IDbConnection Aquire() => DbConnectionManager.Current.GetDbConnection();
}
