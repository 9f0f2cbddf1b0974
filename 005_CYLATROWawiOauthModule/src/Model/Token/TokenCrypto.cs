using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Crypto;

namespace CYLATRO.Wawi.Oauth.Module.Model.Token;

/// <summary>
/// Converts tokens between stored and plain form; the IsEncrypted flag makes each direction a no-op
/// when the token is already in that form, so repeated calls never double-encrypt or
/// double-decrypt.
/// </summary>
internal class TokenCrypto
{
    private readonly TextCrypto _textCrypto = new();

    internal IOAuthToken Encrypt(IOAuthToken token)
    {
        if (token.IsEncrypted)
        {
            return token;
        }

        // Only the access and refresh token strings are encrypted; key, config id, expiry and the
        // invalid flag are carried over unchanged.
        return new OAuthToken(
            true,
            token.Key,
            token.ConfigId,
            new OAuthAuthorization(
                token.ValidUntil,
                _textCrypto.Encrypt(token.AccessToken),
                _textCrypto.Encrypt(token.RefreshToken)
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

        return new OAuthToken(
            false,
            token.Key,
            token.ConfigId,
            new OAuthAuthorization(
                token.ValidUntil,
                _textCrypto.Decrypt(token.AccessToken),
                _textCrypto.Decrypt(token.RefreshToken)
            ),
            token.Invalid
        );
    }
}
