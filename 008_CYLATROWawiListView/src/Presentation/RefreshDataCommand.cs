/*
 * Refreshes the list controller's data with the flag false, the counterpart to
 * RefreshDataAndSelectCommand, which passes true. Its parameter is ignored.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class RefreshDataCommand : CommandBase
	{
		public RefreshDataCommand(IListViewController controller) : base(null)
		{
			_controller = controller;
		}

		public override void Execute(object parameter)
		{
			_controller.RefreshData(false);
		}

		private readonly IListViewController _controller;
	}
}
