/*
 * Runs against the list view model passed as its parameter. It is enabled only when that model has
 * a data source, and then asks the model's selection synchronizer to select the first item.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal class SelectFirstCommand : CommandBase<IListViewModel>
	{
		public override bool CanExecute(IListViewModel viewModel)
		{
			return null != viewModel && null != viewModel.GetDataSource<IDataSource>();
		}

		public override void Execute(IListViewModel viewModel)
		{
			viewModel.SelectionSynchronizerBase.SelectFirst();
		}
	}
}
