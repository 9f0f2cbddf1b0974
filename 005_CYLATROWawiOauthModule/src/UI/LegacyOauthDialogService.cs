/*
 * Implements the dialog operations by resolving a controller, wrapping it in a dialog controller
 * and showing it through the window service. A result is returned only when the dialog closes with
 * its commit command, and any other close yields null. Both configuration dialogs share one helper
 * that differs only by title and a setup callback. Authorization starts its controller before the
 * window opens and aborts it when the user does not commit.
 */
using System;
using System.Windows;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Oauth.Contracts;
using CYLATRO.Wawi.Oauth.Module.Model.Config;
using CYLATRO.Wawi.Oauth.Module.Properties;
using CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;
using CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

namespace CYLATRO.Wawi.Oauth.Module.UI
{
    internal class OauthDialogService : IOauthDialogService
    {
        private readonly IInstanceResolver _resolver;
        private readonly IDialogWindowService _dialogService;

        public OauthDialogService(IInstanceResolver resolver, IDialogWindowService dialogService)
        {
            _resolver     = resolver;
            _dialogService = dialogService;
        }

        public IOauthConfig NewConfig()
        {
            // The new-configuration dialog lets the identifier be edited, which the edit path does
            // not enable.
            return ShowConfigDialog(Resources.UI_Config_EditDialog_DialogTitle_New, static c => c.EnableIdEditing());
        }

        public IOauthConfig EditConfig(IOauthConfig config)
        {
            return ShowConfigDialog(Resources.UI_Config_EditDialog_DialogTitle_Edit, c => c.Init(config));
        }

        public IOauthAuthorization Authorize(IOauthConfig config, TimeSpan timeout)
        {
            var controller = _resolver.CreateInstance<AuthorizeController>();
            controller.Init(config);

            using (var dialogController = new AuthorizeDialogController(controller))
            {
                var size = new Size(420, 300);
                var settings = new WindowSettings(Resources.UI_Login_AuthorizeDialog_DialogTitle, size, size, size, false);

                // Starting before the dialog is shown means the timeout is already running when
                // the window appears.
                controller.Start(timeout);

                var result = _dialogService.ShowDialog(dialogController, settings);

                if (result is not null && result == dialogController.CommitCommand)
                {
                    return controller.GetResult();
                }
            }

            // Reached on cancel or any non-commit close, after the dialog controller has been
            // disposed, so the running authorization is stopped.
            controller.Abort();
            return null;
        }

        private OauthConfig ShowConfigDialog(string title, Action<EditOauthConfigController> controllerConfig = null)
        {
            var controller = _resolver.CreateInstance<EditOauthConfigController>();
            // The optional callback configures the controller before the dialog controller wraps
            // it.
            controllerConfig?.Invoke(controller);
            
            using (var dialogController = new EditOauthConfigDialogController(controller))
            {
                var size = new Size(420, 650);
                var settings = new WindowSettings(title, size, size, size, false);

                var result = _dialogService.ShowDialog(dialogController, settings);
                    
                if (result is not null && result == dialogController.CommitCommand)
                {
                    return controller.CurrentConfig;
                }
            }

            return null;
        }
    }
}
