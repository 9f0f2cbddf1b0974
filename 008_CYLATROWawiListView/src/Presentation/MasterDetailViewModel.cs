/*
 * Holds a master and a detail list view model side by side, both fixed at construction. It also
 * holds DetailMemberPath, a string that raises change notification through SetField when it is
 * set.
 */
using System.ComponentModel;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class MasterDetailViewModel<TMaster, TDetail> : DeprecatedViewModelBase,
																	IMasterDetailViewModel<TMaster, TDetail>
		where TMaster : class, INotifyPropertyChanged
		where TDetail : class, INotifyPropertyChanged
	{
		public MasterDetailViewModel(IListViewModel<TMaster> masterListViewModel,
									 IListViewModel<TDetail> detailListViewModel)
		{
			MasterListViewModel = masterListViewModel;
			DetailListViewModel = detailListViewModel;
		}

		public IListViewModel<TDetail> DetailListViewModel { get; }
		public string DetailMemberPath
		{
			get => _detailMemberPath;
			set => SetField(ref _detailMemberPath, value);
		}
		public IListViewModel<TMaster> MasterListViewModel { get; }

		/// <summary>
		/// Starts null despite its non-nullable type, and stays null until DetailMemberPath is
		/// assigned.
		/// </summary>
		private string _detailMemberPath;
	}
}
