using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;
using CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;
using CYLATRO.Wawi.Oauth.Module.Model.Login;
using CYLATRO.Wawi.Oauth.Module.Model.Token.Repo;

namespace CYLATRO.Wawi.Oauth.Module.Ioc
{
    /// <summary>
    /// Registers the storage and sign-in types for the module.
    /// </summary>
    internal static class CoreRegistrations
    {
        internal static void Register(ITypeRegistrar ioc)
        {
            // Repos
            ioc.RegisterTypeInstance<IConnectionProvider, WawiDbConnectionProvider>();
            // Configs and tokens each get their own repository, registered against the interfaces
            // other code resolves. The services take the config repository as its class and hand it
            // the configuration root, so the interface resolves that same instance.
            ioc.RegisterTypeInstance<WawiOauthConfigRepo, WawiOauthConfigRepo>();
            ioc.RegisterType<IOAuthConfigRepo>(resolver => resolver.GetInstance<WawiOauthConfigRepo>());
            ioc.RegisterTypeInstance<IOAuthTokenRepo, WawiOauthTokenRepo>();
            
            // Services
            ioc.RegisterTypeInstance<IOauthLoginService, OAuthLoginService>();
            ioc.RegisterTypeInstance<IOAuthMachineToMachineService, OAuthMachineToMachineService>();
        }
    }
}
