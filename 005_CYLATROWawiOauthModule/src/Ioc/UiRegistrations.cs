/*
 * Registers the dialog service under its interface and the two dialog controllers as concrete
 * types on the given registrar, so the container can resolve each of them.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Oauth.Module.UI;
using CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;
using CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

namespace CYLATRO.Wawi.Oauth.Module.Ioc
{
    internal static class UiRegistrations
    {
        internal static void Register(ITypeRegistrar ioc)
        {
            RegisterDialogs(ioc);
        }

        private static void RegisterDialogs(ITypeRegistrar ioc)
        {
            ioc.RegisterTypeInstance<IOAuthDialogService, OAuthDialogService>();
            // Controllers are registered by their class alone, with no interface.
            ioc.RegisterType<EditOauthConfigController>();
            ioc.RegisterType<AuthorizeController>();
        }
    }
}
