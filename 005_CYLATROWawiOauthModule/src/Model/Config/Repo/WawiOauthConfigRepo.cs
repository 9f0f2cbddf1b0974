/*
 * Stores OAuth configs in dbo.tOauthConfig, taking a connection from the injected provider for
 * each call and disposing it on return. Reads pass each row through Overwrite, map it as encrypted
 * and then decrypt it. Writes encrypt first, because ToDbo throws on a plain config.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CYLATRO.Database;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;

namespace CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;

[SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Don't understand this rule.")]
internal class WawiOauthConfigRepo : IOAuthConfigRepo
{
    private readonly ConfigCrypto _crypto = new();
    private readonly IConnectionProvider _connectionProvider;

    public WawiOauthConfigRepo(IConnectionProvider connectionProvider)
    {
        _connectionProvider = connectionProvider;
    }

    /// <summary>
    /// Optional; when null, rows are used exactly as stored.
    /// </summary>
    public IConfigurationRoot Configuration { get; set; }

    private OauthConfigDbo Overwrite(OauthConfigDbo arg)
    {
        if (Configuration == null)
            return arg;

        // Values under OAuth:<row id> are bound by property name onto the row, e.g.
        // OAuth:myId:TokenEndpoint replaces TokenEndpoint.
        var section = Configuration.GetSection("OAuth").GetSection(arg.Id);

        string clientId = null;
        string clientSecret = null;
        // For the two properties-file flows, the stored client id and secret are saved here and
        // put back after binding, so configuration cannot change them.
        var hasOverwrite = arg.Flow == (int)OAuthFlow.UpsAuthorizationCodePropertiesFile ||
                           arg.Flow == (int)OAuthFlow.DocuSignAuthorizationCodePropertiesFile;
        if (hasOverwrite)
        {
            clientSecret = arg.ClientSecret;
            clientId = arg.ClientId;
        }

        section.Bind(arg);
        if (hasOverwrite)
        {
            arg.ClientId = clientId;
            arg.ClientSecret = clientSecret;
        }

        return arg;
    }

    public IOAuthConfig GetById(string id)
    {
        using var connection = _connectionProvider.Aquire();
        var dbo = connection.Query<OauthConfigDbo>("SELECT * FROM dbo.tOauthConfig WHERE cId = @id", new SqlParameter("id", id)).SingleOrDefault();
        // SingleOrDefault throws if several rows share the id, and a missing row yields null. A
        // secret bound from configuration is decrypted like the stored one.
        return dbo == null ? null : _crypto.Decrypt(Overwrite(dbo).ToConfig());
    }

    public IEnumerable<IOAuthConfig> All()
    {
        using var connection = _connectionProvider.Aquire();
        // ToList reads all rows before the connection is disposed; Overwrite and Decrypt then run
        // lazily on each enumeration.
        return connection.Query<OauthConfigDbo>("SELECT * FROM dbo.tOauthConfig", default, MultipleResultSetsOption.ReadFirst).ToList().Select(Overwrite).Select(x => _crypto.Decrypt(x.ToConfig()));
    }

    public IEnumerable<IOAuthConfig> All(Expression<Func<IOAuthConfig, bool>> predicate)
    {
        // The predicate runs in memory after every row has been loaded.
        var compiled = predicate.Compile();
        return All().Where(x => compiled(x));
    }

    public IOAuthConfig Add(IOAuthConfig entity)
    {
        using var connection = _connectionProvider.Aquire();
        var dbo = _crypto.Encrypt(entity).ToDbo();
        connection.Create(new[] { dbo });
        // The returned config is the encrypted form rebuilt from the row, not a decrypted one.
        return dbo.ToConfig();
    }

    public IOAuthConfig AddOrUpdate(IOAuthConfig entity)
    {
        using var connection = _connectionProvider.Aquire();
        var dbo = _crypto.Encrypt(entity).ToDbo();
        connection.CreateOrUpdate(new[] { dbo });
        return dbo.ToConfig();
    }

    public void Delete(string id)
    {
        using var connection = _connectionProvider.Aquire();
        connection.ExecuteNonQuery("DELETE FROM dbo.tOauthConfig WHERE cId = @id", new DbParameter[] { new SqlParameter("id", id) });
    }

    public IOAuthConfig Update(IOAuthConfig entity)
    {
        using var connection = _connectionProvider.Aquire();
        var dbo = _crypto.Encrypt(entity).ToDbo();
        connection.Update(new[] { dbo });
        return dbo.ToConfig();
    }
}
