/*
 * Stores a token set against its key and the configuration it belongs to, together with an
 * encryption flag and an invalid marker. The constructor copies the expiry and token strings out
 * of the given authorization, so later changes to that object's settable properties do not reach
 * the token. Equality compares key value, config id, expiry, access token and refresh token;
 * IsEncrypted, IdToken and Invalid play no part.
 */
using System;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common;

namespace CYLATRO.Wawi.Oauth.Module.Model.Token
{
    internal class OauthToken : IOAuthToken
    {
        internal OauthToken(
            bool isEncrypted,
            OAuthTokenKey key,
            string configId,
            IOAuthAuthorization auth,
            bool invalid)
        {
            // Only the config id and the authorization are checked; the key is stored as given.
            Argument.MustNotBeEmpty(nameof(configId), configId);
            Argument.MustNotBeNull(nameof(auth), auth);

            IsEncrypted = isEncrypted;
            Key = key;
            ConfigId = configId;
            ValidUntil = auth.ValidUntil;
            AccessToken = auth.AccessToken;
            RefreshToken = auth.RefreshToken;
            IdToken = auth.IdToken;
            Invalid = invalid;
        }

        public bool IsEncrypted { get; }

        public OAuthTokenKey Key { get; }

        public string ConfigId { get; }

        public DateTime ValidUntil { get; }

        public string AccessToken { get; }

        public string RefreshToken { get; }

        public string IdToken { get; }

        public bool Invalid { get; }

        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj is not OauthToken other)
            {
                return false;
            }

            // Keys are compared through their Value; two tokens that differ only in Invalid, one
            // marked invalid and one not, are equal.
            return Key.Value == other.Key.Value &&
                   ConfigId == other.ConfigId &&
                   ValidUntil == other.ValidUntil &&
                   AccessToken == other.AccessToken &&
                   RefreshToken == other.RefreshToken;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = Key.GetHashCode();
                hashCode = (hashCode * 397) ^ (ConfigId != null ? ConfigId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ValidUntil.GetHashCode();
                hashCode = (hashCode * 397) ^ (AccessToken != null ? AccessToken.GetHashCode() : 0);
                return (hashCode * 397) ^ (RefreshToken != null ? RefreshToken.GetHashCode() : 0);
            }
        }

        public static bool operator ==(OauthToken left, OauthToken right)
        {
            // Same reference or both null gives true, left null alone gives false; otherwise
            // Equals decides.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OauthToken left, OauthToken right)
        {
            return !(left == right);
        }
    }
}
