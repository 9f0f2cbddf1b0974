using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.UI;

/// <summary>
/// Dialogs of the OAuth module. The config dialogs return null when the user cancels; they don't save.
/// </summary>
public interface IOAuthDialogService
{
    IOAuthConfig NewConfig();

    IOAuthConfig EditConfig(IOAuthConfig config);

    IOAuthAuthorization Authorize(IOAuthConfig config, TimeSpan timeout, bool useInternalBrowser = false);
}
