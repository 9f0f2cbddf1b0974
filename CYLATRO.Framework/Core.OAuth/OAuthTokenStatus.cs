namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// State of one stored token together with its configuration's id and name.
/// </summary>
public sealed class OAuthTokenStatus
{
    public OAuthTokenStatus(string id, string name, bool valid, OAuthTokenStatusCode status, DateTime validUntil)
    {
        Id = id;
        Name = name;
        Valid = valid;
        Status = status;
        ValidUntil = validUntil;
    }

    public string Id { get; }

    public string Name { get; }

    public bool Valid { get; }

    public OAuthTokenStatusCode Status { get; }

    public DateTime ValidUntil { get; }
}
