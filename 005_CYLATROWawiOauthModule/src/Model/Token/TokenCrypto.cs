/*
 * Converts OAuth tokens between plain and encrypted form with TextCrypto. The access, refresh and
 * id token strings change; the other fields are copied. Encrypt passes an already encrypted token
 * back unchanged, and Decrypt does the same for a plain one, so both can be called without
 * checking state first. Encrypt has to run before OauthTokenDboMapper.ToDbo, which rejects plain
 * tokens.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Crypto;
using CYLATRO.Wawi.Oauth.Module.Model.Login;

namespace CYLATRO.Wawi.Oauth.Module.Model.Token;

internal class TokenCrypto
{
    /// <summary>
    /// One TextCrypto instance serves both directions.
    /// </summary>
    private readonly TextCrypto _textCrypto = new();

    internal IOAuthToken Encrypt(IOAuthToken token)
    {
        if (token.IsEncrypted)
        {
            return token;
        }

        // The access, refresh and id token strings are encrypted; key, config id, expiry and the
        // invalid flag are carried over unchanged.
        return new OauthToken(
            true,
            token.Key,
            token.ConfigId,
            new OauthAuthorization(
                token.ValidUntil,
                _textCrypto.Encrypt(token.AccessToken),
                _textCrypto.Encrypt(token.RefreshToken),
                _textCrypto.Encrypt(token.IdToken)
            ),
            token.Invalid
        );
    }

    internal IOAuthToken Decrypt(IOAuthToken token)
    {
        if (!token.IsEncrypted)
        {
            return token;
        }

        // Mirrors Encrypt, setting the encrypted flag to false and decrypting the same three
        // strings.
        return new OauthToken(
            false,
            token.Key,
            token.ConfigId,
            new OauthAuthorization(
                token.ValidUntil,
                _textCrypto.Decrypt(token.AccessToken),
                _textCrypto.Decrypt(token.RefreshToken),
                _textCrypto.Decrypt(token.IdToken)
            ),
            token.Invalid
        );
    }
}
