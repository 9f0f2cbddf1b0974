/*
 * Runs OAuth authorization in a browser embedded in the WPF dialog. It matches the system-browser
 * agent except that the shared runner gets showInternalBrowser set to true.
 */
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module.UserAgent;

internal sealed class WpfWebViewAuthorizationUserAgent : IInternalBrowserAuthorizationUserAgent
{
    private readonly IServiceProvider _serviceProvider;

    public WpfWebViewAuthorizationUserAgent(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public Task<AuthorizationUserAgentResult> InvokeAsync(AuthorizationUserAgentRequest request, CancellationToken cancellationToken = default)
    {
        var dialogService = _serviceProvider.GetRequiredService<IDialogWindowService>();

        // The cancellation token goes straight to the runner; this class adds no timeout of its
        // own.
        return WpfAuthorizationDialogRunner.RunAsync(dialogService, request, showInternalBrowser: true, cancellationToken);
    }
}
