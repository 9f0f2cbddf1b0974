using CYLATRO.Cloud.Connect.Extensions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Oauth.Module.Mailing;
using CYLATRO.Wawi.Oauth.Module.UI;
using CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;
using CYLATRO.Wawi.Oauth.Module.UserAgent;
using CYLATRO.Mailing.Oauth;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module;

/// <summary>
/// Extensions for <see cref="IServiceCollection"/>.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Add service module for OAuth to <paramref name="services"/>.
    /// </summary>
    /// <param name="services">Service collection instance.</param>
    /// <returns>Service collection.</returns>
    public static IServiceCollection AddOauthModule(this IServiceCollection services)
    {
        // Registers the core OAuth services that the user agents and interceptor below plug into.
        services.AddCylatroCloudOAuth();
        // The two user agents are scoped because each resolves the dialog window service from its
        // own provider on every call.
        services.AddScoped<ISystemBrowserAuthorizationUserAgent, WpfSystemBrowserAuthorizationUserAgent>();
        services.AddScoped<IInternalBrowserAuthorizationUserAgent, WpfWebViewAuthorizationUserAgent>();
        services.AddScoped<IOAuthInterceptor, MessageHubOAuthInterceptor>();
        services.AddScoped<IMailerOAuthService, WawiMailerOAuthService>();

        return services;
    }

    /// <summary>
    /// Add UI components to <paramref name="services"/>.
    /// </summary>
    /// <param name="services">Service collection instance.</param>
    /// <returns>Service collection.</returns>
    public static IServiceCollection AddOAuthUiModule(this IServiceCollection services)
    {
        // The dialog service is a singleton while the edit controller is transient, so every
        // dialog gets a fresh controller with no leftover config.
        services.AddSingleton<IOAuthDialogService, OAuthDialogService>();
        services.AddTransient<EditOauthConfigController>();

        return services;
    }
}
