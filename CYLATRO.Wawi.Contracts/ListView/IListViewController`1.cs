/*
 * Typed list controller that joins the untyped IListViewController operations to a content
 * controller whose view model is IListViewModel of TItem, adding item-level selection, cell
 * editing hooks, layout loading and in-place changes to the list.
 */
using System.ComponentModel;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// Controls a list of TItem on a data source: items, selection, layout and sort order.
    /// </summary>
    public interface IListViewController<TItem> : IListViewController, IContentController<IListViewModel<TItem>>
        where TItem : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Same argument type as WhenSelectionChanged, offered once as an event and once as an
        /// observable.
        /// </summary>
        event EventHandler<ItemSelectionChangedEventArgs<TItem>> SelectionChanged;

        /// <summary>
        /// DataSource is typed and settable; UntypedDataSource and ChangeDataSource work with the
        /// non-generic IDataSource.
        /// </summary>
        IDataSource<TItem> DataSource { get; set; }

        IDataSource UntypedDataSource { get; }

        Func<object, string, bool> AllowEditingCellWhen { get; set; }

        Func<object, string, object, string> CellValueValidation { get; set; }

        IObservable<ItemSelectionChangedEventArgs<TItem>> WhenSelectionChanged { get; }

        /// <summary>
        /// Asynchronous counterpart of the inherited RefreshData, with the same restoreSelection
        /// default and an optional cancellation token.
        /// </summary>
        Task RefreshDataAsync(bool restoreSelection = false, CancellationToken cancellationToken = default);

        void LoadListLayoutForCurrentUser(ListViewLayoutKey listLayoutKey);

        void LoadListLayoutForCurrentUser(ListViewLayoutKey listViewLayoutKey, string defaultFormattingString);

        void SelectFirst();

        void SelectLast();

        void SelectItemByVisibleFieldValue(string fieldName, object value);

        /// <summary>
        /// Four Select overloads: untyped objects, a predicate over TItem, a typed list, or a
        /// single item.
        /// </summary>
        void Select(IReadOnlyList<object> items);

        void Select(Func<TItem, bool> predicate);

        void Select(IReadOnlyList<TItem> items);

        void Select(TItem item);

        void UnSelectAll();

        void ForceRefreshVisibleData();

        void ChangeDataSource(IDataSource datasource);

        void Replace(TItem itemToReplace, TItem newItem);

        void InsertAt(TItem item, int index);

        void SetEqualityComparer(IEqualityComparer<TItem> newComparer);

        void Add(TItem item);

        void Add(TItem item, bool selectItemAfterAdd);

        void AddRange(IReadOnlyList<TItem> items);

        bool Remove(TItem item);

        bool RemoveRange(IReadOnlyList<TItem> items);

        /// <summary>
        /// Enable and Disable form a pair that switches the same remote desktop selection
        /// management on and off.
        /// </summary>
        void EnableRemoteDesktopSelectionManagement();

        void DisableRemoteDesktopSelectionManagement();
    }
}
