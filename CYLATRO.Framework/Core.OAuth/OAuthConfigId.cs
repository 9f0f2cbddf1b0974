namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Id of an OAuth configuration (cId in dbo.tOauthConfig).
/// </summary>
public sealed record OAuthConfigId(string Value);
