using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Mailing.Oauth;
using CYLATRO.Wawi.Oauth.Module.Ioc;

namespace CYLATRO.Wawi.Oauth.Module;

/// <summary>
/// IOC Module for OAuth UI.
/// </summary>
public class OauthModule : ModuleBase
{
    /// <inheritdoc />
    public override void Configure(ITypeRegistrar typeRegistrar)
    {
        // The service module goes first because the UI module's dialog service depends on
        // IOAuthService from it.
        typeRegistrar.AddOauthModule();
        // The repositories, the login service and the legacy OauthService behind IOAuthService.
        CoreRegistrations.Register(typeRegistrar);
        ServiceRegistrations.Register(typeRegistrar);
        typeRegistrar.AddOAuthUiModule();
    }

    /// <inheritdoc />
    public override void Startup(IInstanceResolver instanceResolver)
    {
        // Resolving these at startup forces them to be constructed before any module asks for
        // them, instead of on first use.
        instanceResolver.GetInstance<IOAuthTokenRepo>();
        instanceResolver.GetInstance<IOAuthService>();
        instanceResolver.GetInstance<IMailerOAuthService>();
    }

    /// <inheritdoc />
    public override void ConfigureNavigationTargets(INavigationTargetRegistry navigation)
    {
    }
}
