/*
 * Carries one sign-in's tokens and their expiry. Equality and hashing use ValidUntil, AccessToken
 * and RefreshToken only, so two instances that differ just in IdToken count as equal and hash
 * alike.
 */
using System;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login
{
    /// <summary>
    /// Token set returned by a sign-in. The access token is required; the three-argument form also
    /// requires the refresh token.
    /// </summary>
    public class OauthAuthorization : IOAuthAuthorization
    {
        /// <summary>
        /// Leaves IdToken null.
        /// </summary>
        public OauthAuthorization(DateTime validUntil, string accessToken, string refreshToken)
        {
            Argument.MustNotBeEmpty(nameof(accessToken), accessToken);
            Argument.MustNotBeEmpty(nameof(refreshToken), refreshToken);

            ValidUntil = validUntil;
            AccessToken = accessToken;
            RefreshToken = refreshToken;
        }
        /// <summary>
        /// The token set as a provider returns it: the refresh and id tokens may be null, as with the
        /// client-credentials grant, which issues no refresh token.
        /// </summary>
        public OauthAuthorization(DateTime validUntil, string accessToken, string? refreshToken, string? idToken)
        {
            // Only the access token is checked; the refresh and id tokens are stored as given,
            // null included.
            Argument.MustNotBeEmpty(nameof(accessToken), accessToken);

            ValidUntil = validUntil;
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            IdToken = idToken;
        }

        public string? IdToken { get; set; }

        public DateTime ValidUntil { get; }

        public string AccessToken { get; }

        /// <summary>
        /// Settable, unlike the access token and expiry; a change here alters the result of Equals
        /// and GetHashCode for this instance.
        /// </summary>
        public string RefreshToken { get; set; }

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

            if (obj is not OauthAuthorization other)
            {
                return false;
            }

            // DateTime == compares ticks only, so two expiries with the same ticks but a different
            // Kind count as equal.
            return ValidUntil == other.ValidUntil &&
                   AccessToken == other.AccessToken &&
                   RefreshToken == other.RefreshToken;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow; a null refresh token, possible
            // through the four-argument constructor, contributes 0.
            unchecked
            {
                var hashCode = ValidUntil.GetHashCode();
                hashCode = (hashCode * 397) ^ (AccessToken != null ? AccessToken.GetHashCode() : 0);
                return (hashCode * 397) ^ (RefreshToken != null ? RefreshToken.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Both null or the same reference gives true; left null alone gives false; otherwise
        /// Equals decides and returns false for a null right.
        /// </summary>
        public static bool operator ==(OauthAuthorization left, OauthAuthorization right)
        {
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

        public static bool operator !=(OauthAuthorization left, OauthAuthorization right)
        {
            return !(left == right);
        }
    }
}
