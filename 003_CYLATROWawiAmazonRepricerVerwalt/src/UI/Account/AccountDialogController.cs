/*
 * Wraps the account content controller in a dialog, sets the marketplace activation title and
 * subtitle from resources, and adds a cancel command to the dialog's commands.
 */
using System.Windows;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.UI.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources;
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account
{
	public class AccountDialogController : DialogController<AccountController>, IAccountDialogController
	{
		public AccountDialogController(AccountController dialogContentController) : base(dialogContentController)
		{
			HeaderInformation.Title = RepricerAccountResources.Title_Marktplatzaktivierung;
			HeaderInformation.SubTitle = RepricerAccountResources.SubTitle_Marktplatzaktivierung;

			CancelCommand = DialogCommandViewModel.CancelCommand(null, true);

			DialogCommands.Add(CancelCommand);
		}

		/// <summary>
		/// Builds a new settings object on every read, so changes made to one returned instance are
		/// not seen by later callers; the minimum size is 600 by 500.
		/// </summary>
		public WindowSettings DefaultWindowSettings => new WindowSettings() { MinSize = new System.Windows.Size(600, 500) };

		private IDialogCommandViewModel CancelCommand { get; }
	}
}
