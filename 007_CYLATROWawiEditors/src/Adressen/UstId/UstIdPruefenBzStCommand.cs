/*
 * Command that runs the controller's VAT id check and reports itself unavailable while a check is
 * busy.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Editors.Adressen.UstId.Controller;

namespace CYLATRO.Wawi.Editors.Adressen.UstId
{
	internal class UstIdPruefenBzStCommand : CommandBase
	{
		private readonly UstIdPruefungController _controller;

		internal UstIdPruefenBzStCommand(UstIdPruefungController controller): base(default(bool?))
		{
			_controller = controller;
		}
		
		public override bool CanExecute(object parameter)
		{
			// IsBusy is read on each query, so the command stays disabled while the service has
			// the dialog open.
			return !_controller.ViewModel.UstidPruefungViewModel.IsBusy;
		}

		public override async void Execute(object parameter)
		{
			await _controller.UstidPruefen();
		}
	}
}
