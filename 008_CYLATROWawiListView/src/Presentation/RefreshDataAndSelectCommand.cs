/*
 * Asks the list controller to refresh its data, passing true where RefreshDataCommand passes
 * false. The command parameter is ignored.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal class RefreshDataAndSelectCommand : CommandBase
	{
		public RefreshDataAndSelectCommand(IListViewController controller) : base(null)
		{
			_controller = controller;
		}

		public override void Execute(object parameter)
		{
			_controller.RefreshData(true);
		}

		private readonly IListViewController _controller;
	}
}
