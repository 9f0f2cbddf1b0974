/*
 * Registers the module's OAuth service implementation against the framework interface through the
 * given registrar.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Infrastructure.Ioc;

namespace CYLATRO.Wawi.Oauth.Module.Ioc
{
    internal static class ServiceRegistrations
    {
        internal static void Register(ITypeRegistrar ioc)
        {
            ioc.RegisterTypeInstance<IOAuthService, OauthService>();
        }
    }
}
