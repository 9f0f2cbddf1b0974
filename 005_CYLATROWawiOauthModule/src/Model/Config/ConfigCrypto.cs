/*
 * Converts OAuth configs between a plain and an encrypted form. Only the client secret goes
 * through TextCrypto; every other field is copied into a new OauthConfig with the IsEncrypted flag
 * flipped.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Crypto;

namespace CYLATRO.Wawi.Oauth.Module.Model.Config;

/// <summary>
/// Encrypts and Decrypts <see cref="IOAuthConfig" /> configuration.
/// </summary>
internal class ConfigCrypto
{
    internal IOAuthConfig Encrypt(IOAuthConfig cfg)
    {
        // An already encrypted config comes back as the same instance, so calling Encrypt twice
        // never encrypts the secret twice.
        if (cfg.IsEncrypted)
            return cfg;

        var key = _textCrypto.Encrypt(cfg.ClientSecret);

        return new OauthConfig(
            true,
            cfg.Id,
            cfg.ServiceName,
            cfg.Flow,
            cfg.AuthorizeEndpoint,
            cfg.TokenEndpoint,
            cfg.ClientId,
            cfg.CallbackUrl,
            key,
            cfg.Scopes
        );
    }

    internal IOAuthConfig Decrypt(IOAuthConfig cfg)
    {
        // Mirror of Encrypt: a plain config is returned unchanged.
        if (!cfg.IsEncrypted)
            return cfg;

        var key = _textCrypto.Decrypt(cfg.ClientSecret);

        return new OauthConfig(
            false,
            cfg.Id,
            cfg.ServiceName,
            cfg.Flow,
            cfg.AuthorizeEndpoint,
            cfg.TokenEndpoint,
            cfg.ClientId,
            cfg.CallbackUrl,
            key,
            cfg.Scopes
        );
    }

    private readonly TextCrypto _textCrypto = new();
}
