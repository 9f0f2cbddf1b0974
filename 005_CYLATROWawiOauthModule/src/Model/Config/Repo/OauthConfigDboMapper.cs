/*
 * Extension methods that copy an OAuth config to its table row and back. Rows always carry the
 * encrypted secret, so ToDbo rejects plain configs and ToConfig marks its results as encrypted.
 */
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;

/// <summary>
/// Encapsulates mapper for conversion  between OutputObject and DatabaseObject.
/// </summary>
internal static class OauthConfigDboMapper
{
    internal static OauthConfigDbo ToDbo(this IOAuthConfig config)
    {
        if (!config.IsEncrypted) throw new InvalidOperationException();

        return new OauthConfigDbo
        {
            Id = config.Id,
            ServiceName = config.ServiceName,
            Flow = (int)config.Flow,
            AuthorizeEndpoint = config.AuthorizeEndpoint?.ToString(),
            TokenEndpoint = config.TokenEndpoint?.ToString(),
            ClientId = config.ClientId,
            CallbackUrl = config.CallbackUrl?.ToString(),
            ClientSecret = config.ClientSecret,
            Scopes = string.Join(",", config.Scopes)
        };
    }

    internal static IOAuthConfig ToConfig(this OauthConfigDbo dbo)
    {
        // The endpoint columns and the client id must not be null, since new Uri and Trim throw on
        // null; the secret may be null. Scopes "a, b" split into "a" and "b", and a null Scopes
        // column yields a single empty-string entry.
        return new OauthConfig(
            true,
            dbo.Id,
            dbo.ServiceName,
            (OAuthFlow)dbo.Flow,
            new Uri(dbo.AuthorizeEndpoint),
            new Uri(dbo.TokenEndpoint),
            dbo.ClientId.Trim(),
            new Uri(dbo.CallbackUrl),
            dbo.ClientSecret?.Trim(),
            (dbo.Scopes ?? string.Empty).Split(',').Select(x => x.Trim()).ToList()
        );
    }
}
