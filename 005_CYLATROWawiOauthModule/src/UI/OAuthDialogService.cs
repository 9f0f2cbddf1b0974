/*
 * Shows the dialog for creating or editing an OAuth configuration, and hands user authorization on
 * to the OAuth service. NewConfig and EditConfig differ only in the title and in how they prepare
 * a freshly created EditOauthConfigController. ShowConfigDialog then wraps that controller in a
 * modal dialog controller. The configuration is returned only when the dialog closed through its
 * commit command.
 */
using System.Windows;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Oauth.Module.Model.Config;
using CYLATRO.Wawi.Oauth.Module.Properties;
using CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

namespace CYLATRO.Wawi.Oauth.Module.UI;

/// <inheritdoc />
internal class OAuthDialogService : IOAuthDialogService
{
    private readonly IDialogWindowService _dialogService;
    private readonly IOAuthService _oauthService;

    /// <summary>
    /// Initializes a new instance of the <see cref="OAuthDialogService"/> class.
    /// </summary>
    /// <param name="dialogService">The dialog service.</param>
    /// <param name="oauthService">The oauth service.</param>
    public OAuthDialogService(IDialogWindowService dialogService, IOAuthService oauthService)
    {
        dialogService.ArgumentNotNull();
        oauthService.ArgumentNotNull();

        _dialogService = dialogService;
        _oauthService = oauthService;
    }

    /// <inheritdoc />
    public IOAuthConfig NewConfig()
    {
        return ShowConfigDialog(Resources.UI_Config_EditDialog_DialogTitle_New, c =>
        {
            // A new config lets the user type its id, while an edited one is filled from config
            // instead.
            c.EnableIdEditing();
        });
    }

    /// <inheritdoc />
    public IOAuthConfig EditConfig(IOAuthConfig config)
    {
        return ShowConfigDialog(Resources.UI_Config_EditDialog_DialogTitle_Edit, c =>
        {
            c.Init(config);
        });
    }

    /// <inheritdoc />
    public IOAuthAuthorization Authorize(IOAuthConfig config, TimeSpan timeout, bool useInternalBrowser = false)
    {
        return _oauthService.PerformUserAuthorization(config, timeout, useInternalBrowser);
    }

    private OauthConfig ShowConfigDialog(string title, Action<EditOauthConfigController> controllerConfig = null)
    {
        // A fresh controller is created for each call, so no state carries over between dialogs.
        var controller = this.GetTypeFactory().CreateInstance<EditOauthConfigController>();

        controllerConfig?.Invoke(controller);

        using var dialogController = new EditOauthConfigDialogController(controller);

        var settings = new WindowSettings()
                                .WithTitle(title)
                                .WithFixedSize(new Size(420, 650));

        var result = _dialogService.ShowDialog(dialogController, settings);

        // Closing the window or using any other command yields null, so callers must treat null as
        // cancelled.
        return result != null && result == dialogController.CommitCommand ? controller.CurrentConfig : null;
    }
}
