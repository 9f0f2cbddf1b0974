/*
 * In-memory replacements for the UI services the ticket dialogs use. FakeListView and
 * FakeTableListView keep their items in an ObservableDataSource and ignore layout and sorting. The
 * list view also tracks a selection and announces each change on both its event and its
 * observable. FakeDialogWindowService opens a dialog synchronously, runs the controller's
 * initialization, and hands it to a test handler that returns the pressed button.
 * FakeMessageWindowService records messages and returns a set answer, and Rows builds the
 * DataTables the fake connection's handler returns.
 */
using System.ComponentModel;
using System.Data;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.Contracts.TableListView;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;

/// <summary>A list view controller and its view model in one: items in a data source, a selection, selection events.</summary>
internal sealed class FakeListView<T> : IListViewController<T>, IListViewModel<T> where T : class, INotifyPropertyChanged
{
    /// <summary>
    /// Emits every selection change to WhenSelectionChanged subscribers.
    /// </summary>
    private readonly Subject<ItemSelectionChangedEventArgs<T>> _selection = new();
    /// <summary>
    /// Only ever replaced by SetSelection, never changed in place here, so a list obtained earlier
    /// from SelectedItems keeps its contents.
    /// </summary>
    private List<T> _selected = new();

    /// <summary>
    /// The setter accepts any IDataSource&lt;T&gt;, but most members go through Items, which casts
    /// to ObservableDataSource&lt;T&gt; and throws InvalidCastException for anything else.
    /// </summary>
    public IDataSource<T> DataSource { get; set; } = new ObservableDataSource<T>();
    public IReadOnlyList<T> SelectedItems => _selected;
    public IObservable<ItemSelectionChangedEventArgs<T>> WhenSelectionChanged => _selection.AsObservable();
    /// <summary>
    /// The controller is its own view model.
    /// </summary>
    public IListViewModel<T> ViewModel => this;
    private ObservableDataSource<T> Items => (ObservableDataSource<T>)DataSource;

    public void Select(T item) => SetSelection(new List<T> { item });
    public void Select(IReadOnlyList<T> items) => SetSelection(items.ToList());
    /// <summary>
    /// Filters the current items at call time; items added later do not join the selection.
    /// </summary>
    public void Select(Func<T, bool> predicate) => SetSelection(Items.Where(predicate).ToList());
    public void UnSelectAll() => SetSelection(new List<T>());
    /// <summary>
    /// Reloads the items only; restoreSelection is not used and the selection list stays as it was.
    /// </summary>
    public void RefreshData(bool restoreSelection = false) => Items.RefreshData();
    public Task RefreshDataAsync(bool restoreSelection = false, CancellationToken cancellationToken = default) => Items.RefreshDataAsync(cancellationToken);
    public void Add(T item) => Items.Add(item);
    /// <summary>
    /// The flag is not used, so adding never changes the selection.
    /// </summary>
    public void Add(T item, bool selectItemAfterAdd) => Items.Add(item);
    public bool Remove(T item) => Items.Remove(item);
    public bool RemoveRange(IReadOnlyList<T> items) => Items.RemoveRange(items);

    /// <summary>
    /// Each change, even to an empty or identical selection, raises the event and then the
    /// observable with the previous and new lists. For example, selecting A while B is selected
    /// passes before [B], after [A].
    /// </summary>
    private void SetSelection(List<T> after)
    {
        var before = _selected;
        _selected = after;
        SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs<T>(before, after));
        _selection.OnNext(new ItemSelectionChangedEventArgs<T>(before, after));
    }

    /// <summary>
    /// Raised synchronously from SetSelection, before the observable fires.
    /// </summary>
    public event EventHandler<ItemSelectionChangedEventArgs<T>> SelectionChanged;
#pragma warning disable CS0067
    /// <summary>
    /// Declared to satisfy the interfaces but never raised; CS0067 is silenced around them.
    /// </summary>
    public event EventHandler SortInfoChanged;
    public event EventHandler<EventArgs> AsyncOperationStarted;
    public event EventHandler<EventArgs> AsyncOperationCompleted;
    public event EventHandler DataRefreshed;
    public event EventHandler DataRefreshing;
    public event EventHandler<ItemSelectionRequestEventArgs> RequestChangeItemSelection;
    public event EventHandler CurrentLayoutChanged;
    public event EventHandler<DataSourceChangedEventArgs> DataSourceChanged;
    public event EventHandler<RequestOpenCellEditorEventArgs> RequestOpenCellEditor;
    public event EventHandler RequestRefreshVisibleData;
    public event EventHandler RequestLayoutSynchronization;
    public event EventHandler Closed;
#pragma warning restore CS0067

    /// <summary>
    /// Untyped view of the same data source.
    /// </summary>
    public IDataSource UntypedDataSource => DataSource;
    public bool IsInitialized => true;
    public bool HasListViewLayoutKey => false;
    public Func<object, string, bool> AllowEditingCellWhen { get; set; }
    public Func<object, string, object, string> CellValueValidation { get; set; }
    public string DisplayName { get; set; }
    public GridLayout DefaultLayout { get; set; }
    public GridLayout CurrentLayout => null;
    public IListViewCommands ListViewCommands => null;
    public ISelectionSynchronizer<T> SelectionSynchronizer => null;
    public ISelectionSynchronizer SelectionSynchronizerBase => null;
    public void Initialize() { }
    public Task InitializeAsync() => Task.CompletedTask;
    public void Close() { }
    public void Dispose() { }
    public bool CanOpenColumnEditor() => false;
    public void ShowColumnEditor() { }
    public void SaveCurrentListLayout() { }
    public void SortDataBy(params SortInfo[] sortInfos) { }
    public IList<SortInfo> GetSortInfo() => new List<SortInfo>();
    /// <summary>
    /// Selects a snapshot of all current items.
    /// </summary>
    public void SelectAll() => SetSelection(Items.ToList());
    public void LoadListLayoutForCurrentUser(ListViewLayoutKey listLayoutKey) { }
    public void LoadListLayoutForCurrentUser(ListViewLayoutKey listViewLayoutKey, string defaultFormattingString) { }
    /// <summary>
    /// Take(1) gives an empty selection on an empty list instead of throwing; SelectLast behaves
    /// the same way.
    /// </summary>
    public void SelectFirst() => SetSelection(Items.Take(1).ToList());
    public void SelectLast() => SetSelection(Items.TakeLast(1).ToList());
    /// <summary>
    /// This fake does not support it, so calling it throws.
    /// </summary>
    public void SelectItemByVisibleFieldValue(string fieldName, object value) => throw new NotSupportedException();
    /// <summary>
    /// Items that are not of type T are dropped without notice.
    /// </summary>
    public void Select(IReadOnlyList<object> items) => SetSelection(items.OfType<T>().ToList());
    public void ForceRefreshVisibleData() { }
    /// <summary>
    /// Throws InvalidCastException unless the source is an IDataSource&lt;T&gt;.
    /// </summary>
    public void ChangeDataSource(IDataSource datasource) => DataSource = (IDataSource<T>)datasource;
    /// <summary>
    /// Writes the new item at the position of the old one.
    /// </summary>
    public void Replace(T itemToReplace, T newItem) => Items[Items.IndexOf(itemToReplace)] = newItem;
    public void InsertAt(T item, int index) => Items.Insert(index, item);
    public void SetEqualityComparer(IEqualityComparer<T> newComparer) { }
    public void AddRange(IReadOnlyList<T> items) => Items.AddRange(items);
    public void EnableRemoteDesktopSelectionManagement() { }
    public void DisableRemoteDesktopSelectionManagement() { }
    /// <summary>
    /// Returns null when the data source is not of the requested type.
    /// </summary>
    public TDataSource GetDataSource<TDataSource>() where TDataSource : class, IDataSource => DataSource as TDataSource;
    public Type GetItemType() => typeof(T);
    public void SynchronizeLayout() { }
    public void ChangeLayout(GridLayout newValue, LayoutChangeConsequence layoutChangeConsequence = LayoutChangeConsequence.None) { }
    public void NotifyAsyncOperationStarted() { }
    public void NotifyAsyncOperationCompleted() { }
    /// <summary>
    /// A copy, so callers cannot change the selection through it.
    /// </summary>
    public IList<object> GetSelectedItems() => _selected.Cast<object>().ToList();
    public void OpenCellEditor(object rowObject, string fieldName) { }
}

/// <summary>A table list controller holding its items in an observable data source.</summary>
internal sealed class FakeTableListView<T> : ITableListViewController<T>
{
    /// <summary>
    /// Members cast this to ObservableDataSource&lt;T&gt;, so assigning any other sequence makes
    /// them throw.
    /// </summary>
    public IEnumerable<T> DataSource { get; set; } = new ObservableDataSource<T>();
    public Task RefreshDataAsync(CancellationToken cancellationToken = default) => ((ObservableDataSource<T>)DataSource).RefreshDataAsync(cancellationToken);
    public void RefreshData() => ((ObservableDataSource<T>)DataSource).RefreshData();
#pragma warning disable CS0067
    public event EventHandler<SelectionChangedEventArgs<T>> ItemSelectionChanged;
    public event EventHandler SortInfoChanged;
#pragma warning restore CS0067
    /// <summary>
    /// There is no view model; code that reads it gets null.
    /// </summary>
    public ITableListViewModel<T> ViewModel => null;
    public Func<object, string, bool> AllowEditingCellWhen { get; set; }
    public void AddValidationRule(IValidationRule validationRule) { }
    /// <summary>
    /// Validation always passes, and added rules are discarded.
    /// </summary>
    public bool ValidateData() => true;
    public bool ValidateData(IValidator validator) => true;
    public void LoadListViewLayout(TableListViewLayout listViewLayout) { }
    public Task LoadListViewLayoutAsync(ListViewLayoutKey listViewLayoutKey, BenutzerKey benutzerKey) => Task.CompletedTask;
    public Task LoadListViewLayoutAsync(ListViewLayoutKey listViewLayoutKey, BenutzerKey benutzerKey, string defaultFormattingString) => Task.CompletedTask;
    public Task LoadListViewLayoutForCurrentUserAsync(ListViewLayoutKey listViewLayoutKey) => Task.CompletedTask;
    public Task LoadListViewLayoutForCurrentUserAsync(ListViewLayoutKey listViewLayoutKey, string defaultFormattingString) => Task.CompletedTask;
    public Task SaveCurrentUserLayoutAsync() => Task.CompletedTask;
    public Task SaveListViewLayoutForCurrentUserAsync() => Task.CompletedTask;
    /// <summary>
    /// Selection is not tracked; these calls do nothing.
    /// </summary>
    public void SelectFirst() { }
    public void Select(IEnumerable<T> items) { }
    public void Select(T item) { }
    public void Select(Func<T, bool> predicate) { }
    /// <summary>
    /// Every RefreshData overload ignores the selection and comparer arguments and reloads the
    /// source.
    /// </summary>
    public void RefreshData(bool keepSelection) => RefreshData();
    public void RefreshData(bool keepSelection, IEqualityComparer<T> equalityComparer) => RefreshData();
    public void RefreshData(bool keepSelection, TableListViewItemEqualityComparer<T> equalityComparer) => RefreshData();
    public Task RefreshDataAsync(bool keepSelection, CancellationToken cancellationToken = default) => RefreshDataAsync(cancellationToken);
    public Task RefreshDataAsync(bool keepSelection, IEqualityComparer<T> equalityComparer, CancellationToken cancellationToken = default) => RefreshDataAsync(cancellationToken);
    public Task RefreshDataAsync(bool keepSelection, TableListViewItemEqualityComparer<T> equalityComparer, CancellationToken cancellationToken = default) => RefreshDataAsync(cancellationToken);
    public void Add(T item) => ((ObservableDataSource<T>)DataSource).Add(item);
    public void Add(T item, bool selectItemAfterAdd) => Add(item);
    public void AddRange(IEnumerable<T> items) => ((ObservableDataSource<T>)DataSource).AddRange(items);
    public bool Remove(T item) => ((ObservableDataSource<T>)DataSource).Remove(item);
    public bool RemoveRange(IEnumerable<T> items) => ((ObservableDataSource<T>)DataSource).RemoveRange(items);
    public void SortDataBy(params SortInfo[] sortInfos) { }
    public IList<SortInfo> GetSortInfo() => new List<SortInfo>();
}

/// <summary>Builds controllers from a factory, as the container would.</summary>
internal sealed class FakeControllerBuilder(Func<Type, object> create) : IControllerBuilder
{
    /// <summary>
    /// Casts whatever the factory returns, so a wrong type throws InvalidCastException, while null
    /// passes through.
    /// </summary>
    public T CreateControllerOfType<T>() where T : class => (T)create(typeof(T));
}

/// <summary>Answers each dialog from a handler (the dialog controller in, the button pressed out) and records the dialogs shown.</summary>
internal sealed class FakeDialogWindowService(Func<IDialogController, IDialogCommandViewModel> answer) : IDialogWindowService
{
    /// <summary>
    /// Every dialog passed to ShowDialog or Show, in order.
    /// </summary>
    public List<IDialogController> Shown { get; } = new();

    public IDialogCommandViewModel ShowDialog(IDialogController dialogController, WindowSettings windowSettings = null)
    {
        // Recorded before initialization, so a dialog that fails to initialize still appears in
        // Shown.
        Shown.Add(dialogController);
        (dialogController as WawiContentControllerBase)?.InitializeAsync().GetAwaiter().GetResult();
        // A controller derived from WawiContentControllerBase has just been initialized
        // synchronously, so the handler sees loaded view models; other controllers reach the
        // handler as they are.
        return answer(dialogController);
    }

    /// <summary>
    /// A modeless show takes the same synchronous path. onDialogResultChanged receives the
    /// handler's button at once, and initializedCallback is never called.
    /// </summary>
    public void Show(IDialogController dialogController, WindowSettings windowSettings = null, Action<IDialogCommandViewModel> onDialogResultChanged = null, Action initializedCallback = null)
    {
        var result = ShowDialog(dialogController, windowSettings);
        onDialogResultChanged?.Invoke(result);
    }
}

/// <summary>Records the messages shown and answers each with <see cref="Answer"/>.</summary>
internal sealed class FakeMessageWindowService : IMessageWindowService
{
    /// <summary>
    /// Message and icon of each box shown, in order, custom messages included.
    /// </summary>
    public List<(string Message, MessageBoxIcon Icon)> Shown { get; } = new();
    /// <summary>
    /// Returned by every ShowMessage call; Yes unless a test changes it.
    /// </summary>
    public DialogResult Answer { get; set; } = DialogResult.Yes;

    public DialogResult ShowMessage(string message, string caption = null, MessageBoxButton buttons = MessageBoxButton.OK, MessageBoxIcon icon = MessageBoxIcon.None,
        DialogResult defaultResult = DialogResult.None, MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off, MessageBoxAutoHideKey autoHideKey = null,
        bool captionNotAvailableViaCode = false)
    {
        Shown.Add((message, icon));
        return Answer;
    }

    /// <summary>
    /// These overloads drop envokeSync and forward, so their messages are recorded the same way.
    /// </summary>
    public DialogResult ShowMessage(string message, bool envokeSync) => ShowMessage(message);
    public DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, bool envokeSync) => ShowMessage(message, caption, buttons);
    public DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, MessageBoxIcon icon, bool envokeSync) => ShowMessage(message, caption, buttons, icon);

    public IDialogCommandViewModel ShowCustomMessage(string message, string caption, IEnumerable<IDialogCommandViewModel> buttons, MessageBoxIcon icon = MessageBoxIcon.None,
        MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off, MessageBoxAutoHideKey autoHideKey = null)
    {
        Shown.Add((message, icon));
        // Answers with the first button offered, or null when none are.
        return buttons.FirstOrDefault();
    }
}

/// <summary>Tables for <see cref="FakeConnection"/> handlers.</summary>
internal static class Rows
{
    /// <summary>
    /// Every column is typed object, so rows can hold ints, strings, byte arrays, null or DBNull
    /// without conversion.
    /// </summary>
    public static DataTable Of(string[] columns, params object[][] rows)
    {
        var table = new DataTable();
        foreach (var column in columns)
        {
            table.Columns.Add(column, typeof(object));
        }

        foreach (var row in rows)
        {
            // Values are matched to columns by position, and a row longer than the column list
            // makes DataTable throw ArgumentException.
            table.Rows.Add(row);
        }

        return table;
    }
}
