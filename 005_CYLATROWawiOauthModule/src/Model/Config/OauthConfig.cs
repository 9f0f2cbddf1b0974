/*
 * Holds one OAuth client configuration. The constructor checks the required values, copies the
 * scopes and stores everything, and the two endpoint URIs are the only properties with setters.
 * Equality and hashing compare every setting except IsEncrypted, with scopes compared in order, so
 * two configs built separately from the same values count as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common;

namespace CYLATRO.Wawi.Oauth.Module.Model.Config
{
    public class OauthConfig : IOAuthConfig
    {
        public OauthConfig(
            bool isEncrypted,
            string id,
            string serviceName,
            OAuthFlow flow,
            Uri authorizeEndpoint,
            Uri tokenEndpoint,
            string clientId,
            Uri callbackUrl,
            string? clientSecret,
            IEnumerable<string>? scopes)
        {

            // The id, service name and client id are checked as non-empty and the three URIs as
            // non-null; the client secret and scopes are optional and go in unchecked.
            Argument.MustNotBeEmpty(nameof(id), id);
            Argument.MustNotBeEmpty(nameof(serviceName), serviceName);
            Argument.MustNotBeNull(nameof(authorizeEndpoint), authorizeEndpoint);
            Argument.MustNotBeNull(nameof(tokenEndpoint), tokenEndpoint);
            Argument.MustNotBeEmpty(nameof(clientId), clientId);
            Argument.MustNotBeNull(nameof(callbackUrl), callbackUrl);

            IsEncrypted = isEncrypted;
            Id = id;
            ServiceName = serviceName;
            Flow = flow;
            AuthorizeEndpoint = authorizeEndpoint;
            TokenEndpoint = tokenEndpoint;
            ClientId = clientId;
            CallbackUrl = callbackUrl;
            ClientSecret = clientSecret;
            // Scopes are copied into a new list, so later changes to the caller's sequence do not
            // show here; a null sequence becomes an empty list rather than null, which lets Equals
            // and GetHashCode enumerate it without a null check.
            Scopes = scopes?.ToList() ?? new List<string>();
        }

        public bool IsEncrypted { get; }

        public string Id { get; }

        public string ServiceName { get; }

        public OAuthFlow Flow { get; }

        public Uri AuthorizeEndpoint { get; set; }

        public Uri TokenEndpoint { get; set; }

        public string ClientId { get; }

        public Uri CallbackUrl { get; }

        public string? ClientSecret { get; }

        public IReadOnlyList<string> Scopes { get; }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj is not OauthConfig other)
            {
                return false;
            }

            // Scopes are compared in order, so ["read", "write"] against ["write", "read"] makes
            // two configs unequal; the three endpoints use Uri equality.
            return Id == other.Id &&
                   ServiceName == other.ServiceName &&
                   Flow == other.Flow &&
                   AuthorizeEndpoint == other.AuthorizeEndpoint &&
                   TokenEndpoint == other.TokenEndpoint &&
                   ClientId == other.ClientId &&
                   CallbackUrl == other.CallbackUrl &&
                   ClientSecret == other.ClientSecret &&
                   Scopes.SequenceEqual(other.Scopes);
        }

        /// <summary>
        /// Built from the same values as Equals (IsEncrypted left out, scopes by content), so
        /// equal configs get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            // The multiply-and-xor may overflow, and unchecked lets it wrap instead of throwing;
            // for example an Id hash of 1 and a ServiceName hash of 2 give (1 * 397) ^ 2 = 399
            // before the next step.
            unchecked
            {
                var hashCode = Id != null ? Id.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (ServiceName != null ? ServiceName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int) Flow;
                hashCode = (hashCode * 397) ^ (AuthorizeEndpoint != null ? AuthorizeEndpoint.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TokenEndpoint != null ? TokenEndpoint.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ClientId != null ? ClientId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CallbackUrl != null ? CallbackUrl.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ClientSecret != null ? ClientSecret.GetHashCode() : 0);
                return Scopes.Aggregate(hashCode, (hash, scope) => (hash * 397) ^ (scope != null ? scope.GetHashCode() : 0));
            }
        }

        public static bool operator ==(OauthConfig left, OauthConfig right)
        {
            // Reference equality also covers both sides being null; with only left null the result
            // is false, and a null right reaches Equals, which returns false.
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

        public static bool operator !=(OauthConfig left, OauthConfig right)
        {
            return !(left == right);
        }
    }
}
