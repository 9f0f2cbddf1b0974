using CYLATRO.Framework.OAuth;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace CYLATRO.Cloud.Connect.Extensions;

/// <summary>
/// Registers the framework side of OAuth: the HTTP clients the flows send through and the token store.
/// The program adds its own <c>IOAuthService</c> and repositories.
/// </summary>
public static class OAuthServiceCollectionExtensions
{
    public static IServiceCollection AddCylatroCloudOAuth(this IServiceCollection services)
    {
        services.AddHttpClient();
        services.TryAddScoped<IOAuthTokenStoreProvider, OAuthTokenStoreProvider>();
        return services;
    }
}
