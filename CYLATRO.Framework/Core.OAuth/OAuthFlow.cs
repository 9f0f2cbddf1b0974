namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Sign-in flow of a configuration; stored as its number in nFlow.
/// </summary>
public enum OAuthFlow
{
    AuthCodeFlow = 0,
    AuthCodeFlowHttpBasic = 1,
    UpsAuthCodeFlowHttpBasic = 2,
    HybridFlow = 3,
    UpsAuthorizationCodePropertiesFile = 4,
    DocuSignAuthorizationCodePropertiesFile = 5
}
