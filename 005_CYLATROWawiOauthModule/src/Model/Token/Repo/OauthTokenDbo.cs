/*
 * Maps OAuth tokens to and from rows of the dbo.tOauthToken table. ToDbo accepts only tokens whose
 * secrets are already encrypted and stores the invalid flag as 0 or 1. ToToken rebuilds a token
 * from a row and marks it encrypted, so callers decrypt it after loading.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Login;

namespace CYLATRO.Wawi.Oauth.Module.Model.Token.Repo;

[Table("tOauthToken", Schema = "dbo")]
internal class OauthTokenDbo
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [Column("kOauthToken")]
    public int? Pk { get; set; }

    [Column("cConfigId")]
    public string ConfigId { get; set; }

    [Column("dValidUntil")]
    public DateTime ValidUntil { get; set; }

    [Column("cAccessToken")]
    public string AccessToken { get; set; }

    [Column("cRefreshToken")]
    public string RefreshToken { get; set; }

    [Column("nInvalid")]
    public int Invalid { get; set; }
}

internal static class OauthTokenDboMapper
{
    internal static OauthTokenDbo ToDbo(this IOAuthToken token)
    {
        // Storing an unencrypted token throws instead, so plain access and refresh tokens are not
        // written through this mapper.
        if(!token.IsEncrypted)
            throw new InvalidOperationException();
        OauthTokenDbo dbo = new()
        {
            ConfigId = token.ConfigId,
            ValidUntil = token.ValidUntil,
            AccessToken = token.AccessToken,
            RefreshToken = token.RefreshToken,
            Invalid = token.Invalid ? 1 : 0
        };
        // A key of 0 or below leaves Pk null so the database generates one; a key of 5 is kept as
        // Pk 5.
        if (token.Key.Value > 0)
        {
            dbo.Pk = token.Key.Value;
        }

        return dbo;
    }

    internal static IOAuthToken ToToken(this OauthTokenDbo dbo)
    {
        // The row has no id token column, so the authorization is rebuilt from expiry, access
        // token and refresh token only.
        return new OauthToken(
            true,
            dbo.Pk is {} existingPk ? new OAuthTokenKey(existingPk) : OAuthTokenKey.None,
            dbo.ConfigId,
            new OauthAuthorization(
                dbo.ValidUntil,
                dbo.AccessToken,
                dbo.RefreshToken),
            dbo.Invalid > 0
            );
    }
}
