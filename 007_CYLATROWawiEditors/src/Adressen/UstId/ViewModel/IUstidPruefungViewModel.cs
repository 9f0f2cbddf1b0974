/*
 * Check state shown in the address editor. The service sets IsBusy around the dialog and reports
 * through SetError, SetSuccess or SetInvalid.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Editors.Adressen.UstId.Controller;


namespace CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel
{
	public interface IUstidPruefungViewModel
	{
		CommandBase Command { get; }
		bool IsBusy { get; set; }
		UstidPruefungStatus Status { get; set; }

		void ResetStatus();

		void SetError(string message);

		void SetSuccess(DateTime? validationDate);

		void SetInvalid();
	}
}
