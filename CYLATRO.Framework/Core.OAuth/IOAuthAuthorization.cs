namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Token set returned by a sign-in or a refresh; <see cref="ValidUntil"/> is UTC.
/// </summary>
public interface IOAuthAuthorization
{
    DateTime ValidUntil { get; }

    string AccessToken { get; }

    string RefreshToken { get; }

    string? IdToken { get; }
}
