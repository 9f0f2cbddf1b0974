/*
 * Runs OAuth authorization in the external system browser by handing the request to the shared WPF
 * dialog runner with showInternalBrowser set to false.
 */
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module.UserAgent;

internal sealed class WpfSystemBrowserAuthorizationUserAgent : ISystemBrowserAuthorizationUserAgent
{
    private readonly IServiceProvider _serviceProvider;

    public WpfSystemBrowserAuthorizationUserAgent(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public Task<AuthorizationUserAgentResult> InvokeAsync(AuthorizationUserAgentRequest request, CancellationToken cancellationToken = default)
    {
        // The dialog service is resolved from the provider on each call rather than injected
        // through the constructor.
        var dialogService = _serviceProvider.GetRequiredService<IDialogWindowService>();

        return WpfAuthorizationDialogRunner.RunAsync(dialogService, request, showInternalBrowser: false, cancellationToken);
    }
}
