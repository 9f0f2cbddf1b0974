/*
 * Tells the layout-saving controller to persist its current list layout. The command parameter is
 * ignored, and whether it can run is left to CommandBase.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class SaveCurrentLayoutCommand : CommandBase
	{
		public SaveCurrentLayoutCommand(ISaveListLayoutController listViewController) : base(null)
		{
			_listViewController = listViewController;
		}

		public override void Execute(object parameter)
		{
			_listViewController.SaveCurrentListLayout();
		}

		private readonly ISaveListLayoutController _listViewController;
	}
}
