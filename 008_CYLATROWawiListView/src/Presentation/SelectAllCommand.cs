/*
 * Asks the list controller to select all items. It is enabled whenever a controller was supplied,
 * whatever argument is passed.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class SelectAllCommand : CommandBase
	{
		public SelectAllCommand(IListViewController listViewController) : base(null)
		{
			_listViewController = listViewController;
		}

		public override bool CanExecute(object args)
		{
			return null != _listViewController;
		}

		public override void Execute(object args)
		{
			_listViewController.SelectAll();
		}

		private readonly IListViewController _listViewController;
	}
}
