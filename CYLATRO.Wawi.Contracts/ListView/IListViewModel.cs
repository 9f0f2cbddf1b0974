using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// The untyped view model a grid binds to: data source, selection, layout and sort order.
    /// </summary>
    public interface IListViewModel : ISortableListView
    {
        event EventHandler DataRefreshed;
        event EventHandler DataRefreshing;
        event EventHandler<ItemSelectionRequestEventArgs> RequestChangeItemSelection;
        event EventHandler CurrentLayoutChanged;
        event EventHandler<DataSourceChangedEventArgs> DataSourceChanged;
        event EventHandler<RequestOpenCellEditorEventArgs> RequestOpenCellEditor;
        event EventHandler RequestRefreshVisibleData;
        event EventHandler RequestLayoutSynchronization;

        /// <summary>
        /// The layout the code defines; stored user layouts fall back to it.
        /// </summary>
        GridLayout DefaultLayout { get; set; }

        GridLayout CurrentLayout { get; }

        Func<object, string, bool> AllowEditingCellWhen { get; }

        Func<object, string, object, string> CellValueValidation { get; }

        IListViewCommands ListViewCommands { get; }

        ISelectionSynchronizer SelectionSynchronizerBase { get; }

        TDataSource GetDataSource<TDataSource>() where TDataSource : class, IDataSource;

        Type GetItemType();

        /// <summary>
        /// Asks the grid to write its current layout into CurrentLayout.
        /// </summary>
        void SynchronizeLayout();

        void ChangeLayout(GridLayout newValue, LayoutChangeConsequence layoutChangeConsequence = LayoutChangeConsequence.None);

        void SelectItemByVisibleFieldValue(string idFieldName, object value);

        void SelectFirst();

        void SelectLast();

        void SelectAll();

        void UnSelectAll();

        void Select(IReadOnlyList<object> items);

        void ForceRefreshVisibleData();

        void NotifyAsyncOperationStarted();

        void NotifyAsyncOperationCompleted();

        IList<object> GetSelectedItems();

        void OpenCellEditor(object rowObject, string fieldName);
    }
}
