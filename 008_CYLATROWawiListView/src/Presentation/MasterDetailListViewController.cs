/*
 * Pairs a master and a detail list-view controller under one content controller. Its view model is
 * built from the two controllers' own view models. The data source and refresh both go to the
 * master controller only; the detail side is reached through DetailListViewController.
 */
using System.ComponentModel;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class MasterDetailListViewController<TMaster, TDetail>
		: WawiContentControllerBase<IMasterDetailViewModel<TMaster, TDetail>>,
			IMasterDetailListViewController<TMaster, TDetail>
		where TMaster : class, INotifyPropertyChanged
		where TDetail : class, INotifyPropertyChanged
	{
		public MasterDetailListViewController(IListViewController<TMaster> masterListViewController,
											  IListViewController<TDetail> detailListViewController)
		{
			MasterListViewController = masterListViewController;
			DetailListViewController = detailListViewController;
			// Each controller must also implement IContentController for its list view model;
			// otherwise these casts throw InvalidCastException during construction.
			ViewModel = new MasterDetailViewModel<TMaster, TDetail>(
				((IContentController<IListViewModel<TMaster>>)masterListViewController).ViewModel,
				((IContentController<IListViewModel<TDetail>>)detailListViewController).ViewModel);
		}

		public IListViewController<TMaster> MasterListViewController { get; }
		public IListViewController<TDetail> DetailListViewController { get; }
		public IDataSource<TMaster> DataSource
		{
			get => MasterListViewController.DataSource;
			set => MasterListViewController.DataSource = value;
		}

		public void RefreshData()
		{
			DataSource.RefreshData();
		}
	}
}
