/*
 * Runs the authorization dialog on the UI thread and exposes its outcome as a task, so callers can
 * await it from any thread. RunAsync returns at once, and the TaskCompletionSource later receives
 * either the controller's result or any thrown exception. Inside the UI-thread action, the
 * controller is initialised, cancellation is wired to Abort, the controller is started, and then
 * the modal ShowDialog blocks until the window closes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Framework.OAuth;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Oauth.Module.Properties;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

internal static class WpfAuthorizationDialogRunner
{
	internal static Task<AuthorizationUserAgentResult> RunAsync(
		IDialogWindowService dialogService,
		AuthorizationUserAgentRequest request,
		bool showInternalBrowser,
		CancellationToken cancellationToken)
	{
		// RunContinuationsAsynchronously keeps awaiting code from running inline on the UI thread
		// inside TrySetResult.
		TaskCompletionSource<AuthorizationUserAgentResult> tcs = new(
			TaskCreationOptions.RunContinuationsAsynchronously);

		ExecuteAction.OnUIThread(() =>
		{
			try
			{
				using AuthorizeController controller = new();
				controller.Init(request, showInternalBrowser);

				using AuthorizeDialogController authorizeDialogController = new(controller);

				using CancellationTokenRegistration registration =
					cancellationToken.Register(controller.Abort);

				// The larger fixed size leaves room for the internal browser.
				System.Windows.Size size = showInternalBrowser
					? new System.Windows.Size(800.0, 800.0)
					: new System.Windows.Size(420.0, 300.0);

				WindowSettings windowSettings = new WindowSettings()
					.WithTitle(Resources.UI_Login_AuthorizeDialog_DialogTitle)
					.WithFixedSize(size);

				if (showInternalBrowser)
				{
					windowSettings.DisableHeaderTitleAsWindowTitle();
				}

				controller.Start(showInternalBrowser);

				IDialogCommandViewModel? command =
					dialogService.ShowDialog(authorizeDialogController, windowSettings);

				// Any close other than the commit command, including a null result, aborts the
				// controller first, so GetResult reflects the aborted state.
				if (command == null || !ReferenceEquals(command, authorizeDialogController.CommitCommand))
				{
					controller.Abort();
				}

				tcs.TrySetResult(controller.GetResult());
			}
			catch (Exception exception)
			{
				tcs.TrySetException(exception);
			}
		});

		return tcs.Task;
	}
}
