/*
 * Contract for the VAT id check dialog controller. The caller must call Initialize before the
 * dialog is shown. After the dialog closes, it reads GetStatus and GetResultMessage to get the
 * outcome.
 */
using System;
using CYLATRO.Infrastructure.Shared;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.Controller
{
	internal interface IUstIdPruefungDialogController : IDialogController, IController, IDisposable, ICloseAware
	{
		UstidPruefungStatus GetStatus();

		string GetResultMessage();

		void Initialize(IUstidPruefungAdressDataViewModel adresse, Data.Contracts.Keys.KundeKey kundeKey);

		new WindowSettings DefaultWindowSettings { get; }
		new IDialogCommandViewModel CloseCommand { get; }
	}
}
