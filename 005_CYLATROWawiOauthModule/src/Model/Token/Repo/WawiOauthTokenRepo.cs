/*
 * Stores OAuth tokens in dbo.tOauthToken. Writes go through TokenCrypto.Encrypt and reads through
 * Decrypt, with OauthTokenDboMapper converting between tokens and row objects. Every method
 * acquires its own connection from the provider and disposes it when it returns. The overloads
 * that take a config id or a key combine lookups with the Add and Update methods. LockToken takes
 * a named SQL application lock for each key value, and GetTokenStatus joins the config and token
 * tables to report validity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;
using Microsoft.Data.SqlClient;

namespace CYLATRO.Wawi.Oauth.Module.Model.Token.Repo;

internal class WawiOauthTokenRepo(IConnectionProvider connectionProvider) : IOAuthTokenRepo
{
    private readonly IConnectionProvider _connectionProvider = connectionProvider;
    private readonly TokenCrypto _crypto = new();

    public IOAuthToken? GetById(OAuthTokenKey key)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        OauthTokenDbo? dbo = connection.Query<OauthTokenDbo>(
                "SELECT * FROM dbo.tOauthToken WHERE kOauthToken = @pk",
                default(MissingPropertiesAction),
                default(MultipleResultSetsOption),
                new SqlParameter("pk", key.Value))
            .SingleOrDefault();
        // SingleOrDefault throws if more than one row has the key. No row gives null.
        return dbo is null ? null : _crypto.Decrypt(OauthTokenDboMapper.ToToken(dbo));
    }

    public IEnumerable<IOAuthToken> All()
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        // ToList loads every row while the connection is open. The decrypting Select is lazy over
        // that list, so each enumeration of the result decrypts the tokens again.
        return connection.Query<OauthTokenDbo>(
                "SELECT * FROM dbo.tOauthToken",
                default,
                MultipleResultSetsOption.Ignore)
            .ToList()
            .Select(x => _crypto.Decrypt(OauthTokenDboMapper.ToToken(x)));
    }

    public IEnumerable<IOAuthToken> All(System.Linq.Expressions.Expression<Func<IOAuthToken, bool>> predicate)
    {
        // The predicate is compiled and applied in memory after all rows are loaded; no filtering
        // happens in SQL.
        Func<IOAuthToken, bool> compiled = predicate.Compile();
        return All().Where(x => compiled(x));
    }

    public IOAuthToken Add(IOAuthToken entity)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        OauthTokenDbo dbo = OauthTokenDboMapper.ToDbo(_crypto.Encrypt(entity));
        connection.Create([dbo]);
        // The returned token is built from the stored dbo and decrypted.
        return _crypto.Decrypt(OauthTokenDboMapper.ToToken(dbo));
    }

    public IOAuthToken AddOrUpdate(IOAuthToken entity)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        OauthTokenDbo dbo = OauthTokenDboMapper.ToDbo(_crypto.Encrypt(entity));
        // The returned token is rebuilt from the written dbo and decrypted, the same way Add does
        // it.
        connection.CreateOrUpdate([dbo], constraint: null);
        return _crypto.Decrypt(OauthTokenDboMapper.ToToken(dbo));
    }

    public void Delete(OAuthTokenKey key)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        connection.ExecuteNonQuery(
            "DELETE FROM dbo.tOauthToken WHERE kOauthToken = @pk",
            new SqlParameter("pk", key.Value));
    }

    public IOAuthToken Update(IOAuthToken entity)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        OauthTokenDbo dbo = OauthTokenDboMapper.ToDbo(_crypto.Encrypt(entity));
        connection.Update([dbo]);
        return _crypto.Decrypt(OauthTokenDboMapper.ToToken(dbo));
    }

    public IEnumerable<IOAuthToken> GetByConfiguration(string configId)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        // Like All, this loads the rows into a list before the connection is disposed and decrypts
        // lazily.
        List<OauthTokenDbo>? result =
            connection.Query<OauthTokenDbo>(
                    "SELECT * FROM dbo.tOauthToken WHERE cConfigId = @c",
                    default,
                    MultipleResultSetsOption.Ignore,
                    new SqlParameter("c", configId))
                ?.ToList();
        IEnumerable<OauthTokenDbo>? dbos = result;
        return (dbos ?? Enumerable.Empty<OauthTokenDbo>())
            .Select(x => _crypto.Decrypt(OauthTokenDboMapper.ToToken(x)));
    }

    public IOAuthToken AddOrUpdate(string configId, OAuthTokenKey key, IOAuthAuthorization auth)
    {
        // A key equal to OAuthTokenKey.None is inserted without a lookup. A real key with no
        // stored row is also inserted rather than updated.
        if (key == OAuthTokenKey.None)
        {
            return Add(configId, auth);
        }

        IOAuthToken? current = GetById(key);
        return current is null
            ? Add(configId, auth)
            : Update(current, auth);
    }

    public IOAuthToken AddOrUpdateForConfiguration(string configId, IOAuthAuthorization auth)
    {
        // With zero stored tokens for the configuration a new one is added, and with exactly one
        // that token is updated.
        List<IOAuthToken> current = GetByConfiguration(configId).ToList();
        if (!current.Any())
        {
            return Add(configId, auth);
        }

        // More than one stored token for the configuration is an error rather than an arbitrary
        // pick.
        if (current.Count > 1)
        {
            throw new NonUniqueTokenException(configId);
        }

        return Update(current[0], auth);
    }

    public IOAuthToken Add(string configId, IOAuthAuthorization auth)
    {
        // The new token starts with key None and both boolean arguments false, and it is passed
        // through Encrypt before Add.
        OauthToken token = new(false, OAuthTokenKey.None, configId, auth, false);
        IOAuthToken encrypted = _crypto.Encrypt(token);
        return Add(encrypted);
    }

    public void DeleteByConfiguration(string configId)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        connection.ExecuteNonQuery(
            "DELETE FROM dbo.tOauthToken WHERE cConfigId = @c",
            new SqlParameter("c", configId));
    }

    public IOAuthToken Update(IOAuthToken current, IOAuthAuthorization auth)
    {
        // Keeps the stored key and config id and replaces only the authorization, with both
        // boolean arguments set to false as in Add.
        OauthToken updated = new(false, current.Key, current.ConfigId, auth, false);
        IOAuthToken encrypted = _crypto.Encrypt(updated);
        return Update(encrypted);
    }

    public IDisposable LockToken(OAuthTokenKey key, TimeSpan timeout)
    {
        // There is one lock name per key value; for example, key value 42 gives
        // "dbo.tOauthToken_Lock_42".
        return SqlAppLock.Acquire(
            string.Format(CultureInfo.InvariantCulture, "dbo.tOauthToken_Lock_{0}", key.Value),
            timeout);
    }

    public void InvalidateToken(OAuthTokenKey key, OAuthTokenInvalidationReason reason)
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        // The reason is stored as its integer value in nInvalid. GetTokenStatus reads 0 as valid
        // and anything else as invalid.
        connection.ExecuteNonQuery(
            "UPDATE dbo.tOauthToken SET nInvalid = @reason WHERE kOauthToken = @pk",
            new SqlParameter("pk", key.Value),
            new SqlParameter("reason", (int)reason));
    }

    public OAuthTokenStatus[] GetTokenStatus()
    {
        using IDbConnection connection = _connectionProvider.Aquire();
        // The inner join leaves out configs that have no token. For the status, nInvalid 0 gives
        // Valid. Any value below 3, such as 1 or 2, is cast directly to OAuthTokenStatusCode, and
        // 3 or more gives Invalid. The valid flag is true only for 0.
        return connection.Query<TokenStatusEntity>(
                "SELECT\r\n    cId,\r\n\tcName,\r\n\tnInvalid,\r\n\tdValidUntil\r\nFROM dbo.tOauthConfig\r\nJOIN dbo.tOauthToken ON tOauthToken.cConfigId = tOauthConfig.cId")
            .Select(entity =>
                new OAuthTokenStatus(
                    entity.Id,
                    entity.Name,
                    valid: entity.Status == 0,
                    status: entity.Status == 0
                        ? OAuthTokenStatusCode.Valid
                        : entity.Status < 3
                            ? (OAuthTokenStatusCode)entity.Status
                            : OAuthTokenStatusCode.Invalid,
                    entity.ValidUntil))
            .ToArray();
    }

    /// <summary>
    /// The Column attributes map the columns selected in GetTokenStatus onto these properties.
    /// </summary>
    [Serializable]
    private class TokenStatusEntity
    {
        [Column("cId")]
        public string Id { get; set; }

        [Column("cName")]
        public string Name { get; set; }

        [Column("nInvalid")]
        public int Status { get; set; }

        [Column("dValidUntil")]
        public DateTime ValidUntil { get; set; }
    }
}
