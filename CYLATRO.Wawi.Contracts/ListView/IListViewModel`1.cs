/*
 * Typed view model of a list of TItem: adds a typed selection synchronizer, data source and
 * selected items to the untyped IListViewModel, plus events around asynchronous operations.
 */
using System.ComponentModel;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.Contracts
{
    public interface IListViewModel<TItem> : IListViewModel
        where TItem : class, INotifyPropertyChanged
    {
        event EventHandler<EventArgs> AsyncOperationStarted;
        event EventHandler<EventArgs> AsyncOperationCompleted;

        ISelectionSynchronizer<TItem> SelectionSynchronizer { get; }

        string DisplayName { get; set; }

        IDataSource<TItem> DataSource { get; }

        IDataSource UntypedDataSource { get; }

        IReadOnlyList<TItem> SelectedItems { get; }
    }
}
