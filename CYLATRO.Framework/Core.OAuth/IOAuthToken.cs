namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// A stored token set, tied to a configuration by <see cref="ConfigId"/>.
/// </summary>
public interface IOAuthToken : IOAuthAuthorization
{
    /// <summary>
    /// True while the token strings hold ciphertext.
    /// </summary>
    bool IsEncrypted { get; }

    OAuthTokenKey Key { get; }

    string ConfigId { get; }

    bool Invalid { get; }
}
