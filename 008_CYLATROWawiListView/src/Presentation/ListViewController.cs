/*
 * Drives a generic list view by building a ListViewModel with commands, a shared selection
 * synchronizer and an observable data source, then forwarding data, sort, selection and layout
 * calls to them. Adding and removing items go straight to the data source, using IListDataSource
 * bulk methods when the source offers them and list casts otherwise. After a refresh or a remote
 * desktop reconnect, the previous selection is found again through an equality comparer, which by
 * default compares properties marked with KeyAttribute. Layouts are loaded per user through the
 * layout model, edited in a column editor dialog, and saved back when the controller closes.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Reactive;
using System.Reactive.Linq;
using System.Reflection;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using CYLATRO.Wawi.ListView.Contracts.Reflection;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.Domain;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;
using Newtonsoft.Json;
using SortInfo = CYLATRO.Wawi.ListView.Contracts.SortInfo;

namespace CYLATRO.Wawi.ListView.Presentation;

internal class ListViewController<TItem> : WawiContentControllerBase<ListViewModel<TItem>>
    , IListViewController<TItem>
    , ISortableListView
    , ISaveListLayoutController
    , ICanCallColumnEditor
    where TItem : class, INotifyPropertyChanged
{
    private readonly IListLayoutModel _model;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IUserAccountService _userAccountService;

    /// <summary>
    /// The same instance is handed to the view model in the constructor, so the selection events
    /// exposed here and the view model's SelectedItems come from one source.
    /// </summary>
    private readonly ISelectionSynchronizer<TItem> _selectionSynchronizer = new SelectionSynchronizer<TItem>();
    private readonly IMessageWindowService _messageWindowService;
    /// <summary>
    /// Finds previously selected items again after a refresh or a reconnect. Replacing it through
    /// SetEqualityComparer turns off the key-column path in RefreshDataAsync, because that path
    /// requires this exact type.
    /// </summary>
    private IEqualityComparer<TItem> _equalityComparer = new ListViewEqualityComparer<TItem>();
    /// <summary>
    /// Selection snapshot taken when a remote session disconnects. It is never cleared, so every
    /// later connect or login selects from it again.
    /// </summary>
    private IReadOnlyList<TItem> _selectedItemsBeforeRemoteSessionDisconnect;
    /// <summary>
    /// Starts enabled. It only decides whether a disconnect takes a snapshot, not whether a
    /// reconnect restores an earlier one.
    /// </summary>
    private bool _remoteDesktopSelectionManagement = true;

    public ListViewController(
        IListLayoutModel model,
        IDialogWindowService dialogWindowService,
        IUserAccountService userAccountService,
        IMessageWindowService messageWindowService,
        IFileSaveDialogService fileSaveDialogService)
    {
        _model = model;

        // The export reads the display name through a lambda because ViewModel is only assigned on
        // the next statement and its DisplayName can change later.
        var commands = new ListViewCommands(
            this,
            new ExportToCsvCommand(messageWindowService, fileSaveDialogService, userAccountService, model, () => ViewModel.DisplayName),
            messageWindowService);

        ViewModel = new ListViewModel<TItem>(commands, _selectionSynchronizer, new ObservableDataSource<TItem>());
        _userAccountService = userAccountService;
        _dialogWindowService = dialogWindowService;
        _messageWindowService = messageWindowService;

        // Connect and login both restore the selection, while disconnect and logoff both take a
        // snapshot. The handlers are registered on a process-wide singleton.
        CYLATRO.WPF.Remoting.RemoteDesktopMessagesHookService.Instance.AddSessionConnectedEventHandler(OnRemoteSessionConnected);
        CYLATRO.WPF.Remoting.RemoteDesktopMessagesHookService.Instance.AddSessionLoggedInHandler(OnRemoteSessionConnected);
        CYLATRO.WPF.Remoting.RemoteDesktopMessagesHookService.Instance.AddSessionDisconnectedEventHandler(OnRemoteSessionDisconnected);
        CYLATRO.WPF.Remoting.RemoteDesktopMessagesHookService.Instance.AddSessionLoggedOffEventHandler(OnRemoteSessionDisconnected);
    }

    /// <summary>
    /// Subscriptions are forwarded, so handlers attach directly to the view model's event.
    /// </summary>
    public event EventHandler SortInfoChanged
    {
        add => ViewModel.SortInfoChanged += value;
        remove => ViewModel.SortInfoChanged -= value;
    }

    public event EventHandler<ItemSelectionChangedEventArgs<TItem>> SelectionChanged
    {
        add => _selectionSynchronizer.ItemSelectionChanged += value;
        remove => _selectionSynchronizer.ItemSelectionChanged -= value;
    }

    public IDataSource<TItem> DataSource
    {
        get => ViewModel.DataSource;
        set => ChangeDataSource(value);
    }

    public Func<object, string, bool> AllowEditingCellWhen
    {
        get => ViewModel.AllowEditingCellWhen;
        set => ViewModel.AllowEditingCellWhen = value;
    }

    public Func<object, string, object, string> CellValueValidation
    {
        get => ViewModel.CellValueValidation;
        set => ViewModel.CellValueValidation = value;
    }

    /// <summary>
    /// Each access builds a new observable. Each subscription adds its own handler to the
    /// synchronizer, and disposing it removes that handler.
    /// </summary>
    public IObservable<ItemSelectionChangedEventArgs<TItem>> WhenSelectionChanged
    {
        get
        {
            return Observable.FromEventPattern<ItemSelectionChangedEventArgs<TItem>>(h => _selectionSynchronizer.ItemSelectionChanged += h,
                h => _selectionSynchronizer.ItemSelectionChanged -= h)
                .Select(x => x.EventArgs);
        }
    }

    public global::CYLATRO.Mvvm.DataSource.IDataSource UntypedDataSource => ViewModel.UntypedDataSource;

    public bool HasListViewLayoutKey => _model.CurrentListViewLayoutKey != null;

    IDataSource<TItem> IListViewController<TItem>.DataSource
    {
        get => DataSource;
        set => DataSource = value;
    }

    IListViewModel<TItem> IContentController<IListViewModel<TItem>>.ViewModel => ViewModel;

    private void OnRemoteSessionDisconnected(object? sender, EventArgs e)
    {
        if (_remoteDesktopSelectionManagement)
        {
            // Copied into a new list so that later changes to the live selection do not alter the
            // snapshot.
            _selectedItemsBeforeRemoteSessionDisconnect = new List<TItem>(ViewModel.SelectedItems);
        }
    }

    private void OnRemoteSessionConnected(object? sender, EventArgs e)
    {
        if (_selectedItemsBeforeRemoteSessionDisconnect != null)
        {
            // Matched through the comparer rather than by reference, so items loaded again while
            // disconnected can still be selected.
            Select(item => _selectedItemsBeforeRemoteSessionDisconnect.Any(x => _equalityComparer.Equals(x, item)));
        }
    }

    protected override void OnClosing()
    {
        base.OnClosing();
        // Runs after the base closing logic, so the current layout is persisted every time the
        // controller closes.
        SaveCurrentListLayout();
    }

    /// <summary>
    /// Zeigt den ListViewEditor an.
    /// </summary>
    public void ShowColumnEditor()
    {
        var li = _model.CurrentListViewLayoutKey;
        var defaultLayout = ViewModel.DefaultLayout;

        // The editor controller is disposed when this method returns.
        using var controller = this.ControllerBuilder.CreateControllerOfType<ListViewEditorDialogController>();

        controller.Setup(li, defaultLayout, ViewModel.DisplayName);
        var result = _dialogWindowService.ShowDialog(controller);

        // Only the OK result saves the edit. The layout is then loaded again from storage so the
        // list shows what was stored.
        if (result == controller.OkCommand)
        {
            controller.SaveCurrentListViewLayout();
            LoadListLayoutForCurrentUser(li);
        }
    }

    public bool CanOpenColumnEditor()
    {
        return ViewModel.DefaultLayout.IsValid();
    }

    public void EnableRemoteDesktopSelectionManagement()
    {
        _remoteDesktopSelectionManagement = true;
    }

    public void DisableRemoteDesktopSelectionManagement()
    {
        _remoteDesktopSelectionManagement = false;
    }

    /// <summary>
    /// When restoreSelection is true, the selection is copied before the refresh and matched again
    /// through the comparer afterwards. If nothing matches, Select clears the selection.
    /// </summary>
    public void RefreshData(bool restoreSelection = false)
    {
        if (restoreSelection)
        {
            var previouslySelectedItems = ViewModel.SelectedItems.ToList();

            DataSource.RefreshData();

            Select(item => previouslySelectedItems.Any(x => _equalityComparer.Equals(x, item)));
        }
        else
        {
            DataSource.RefreshData();
        }
    }

    public async Task RefreshDataAsync(bool restoreSelection = false, CancellationToken cancellationToken = default)
    {
        // The snapshot has to be taken before the await, because the refresh can replace the
        // items.
        var previouslySelectedItems = ViewModel.SelectedItems.ToList();

        await DataSource.RefreshDataAsync(cancellationToken);

        if (restoreSelection)
        {
            // Equal counts are read as everything having been selected. For example, 3 of 3
            // selected and 3 items after the refresh calls SelectAll, and 1 of 1 calls
            // SelectFirst. No selection with an empty source also lands here and calls
            // SelectFirst.
            if (previouslySelectedItems.Count == DataSource.Count()) // Alle elemente wurden selektiert
            {
                if (previouslySelectedItems.Count <= 1)
                {
                    SelectFirst();
                    return;
                }

                SelectAll();
                return;
            }

            if (previouslySelectedItems.Any())
            {
                // vorher selektierte Elemente merken und nach Reload wieder auswählen
                if (_equalityComparer is ListViewEqualityComparer<TItem> { CanMatchByKey: true } keyComparer)
                {
                    var newSelectedItems = keyComparer.GetMatchesByKeyColumn(DataSource.ToList(), previouslySelectedItems); // vorher selektierte Items neu selektieren
                    Select(newSelectedItems);
                    return;
                }

                // Fallback for a custom comparer or for a TItem without key properties. Every new
                // item is compared with every old one.
                Select(x => previouslySelectedItems.Any(y => _equalityComparer.Equals(x, y)));
                return;
            }

            // Nothing was selected before, so the selection is cleared.
            UnSelectAll();
        }
    }

    public void LoadListLayoutForCurrentUser(ListViewLayoutKey listLayoutKey)
    {
        LoadListLayoutForCurrentUser(listLayoutKey, string.Empty);
    }

    public void LoadListLayoutForCurrentUser(ListViewLayoutKey listViewLayoutKey, string defaultFormattingString)
    {
        // Without a logged-in user, nothing is loaded and the current layout stays in place.
        if (_userAccountService.CurrentUser == null)
        {
            return;
        }

        var userKey = _userAccountService.CurrentUser.BenutzerKey;

        // The passed formatting string is applied only when the default layout has no formats. The
        // layout's columns are kept.
        if (!string.IsNullOrWhiteSpace(defaultFormattingString) && string.IsNullOrWhiteSpace(ViewModel.DefaultLayout.Formats))
        {
            // Standard - Ansichten - Formatierungsanpassungen werden im Viewmodel hinterlegt.
            // Hier müssen wir also überprüfen ob das Viewmodel bereits eine Formatierung vorgegeben hat.
            // Nur wenn das Viewmodel dies nicht getan hat dürfen wir die defaultFormattingString verwenden
            ViewModel.DefaultLayout = new GridLayout(ViewModel.DefaultLayout.Columns, defaultFormattingString);
        }

        // The default layout is registered for this key before the user's stored layout is loaded.
        _model.AssignLayoutSettings(listViewLayoutKey, ViewModel.DefaultLayout);

        var storedLayout = _model.LoadListLayout(listViewLayoutKey, userKey);
        // The same rule applies to the stored layout: a formatting string already stored with it
        // takes precedence over the passed one.
        if (!string.IsNullOrWhiteSpace(defaultFormattingString) && string.IsNullOrWhiteSpace(storedLayout.LayoutValue.Formats))
        {
            // Standard - Ansichten - Formatierungsanpassungen werden im Viewmodel hinterlegt.
            // Hier müssen wir also überprüfen ob das Viewmodel bereits eine Formatierung vorgegeben hat.
            // Nur wenn das Viewmodel dies nicht getan hat dürfen wir die defaultFormattingString verwenden
            storedLayout.LayoutValue = new GridLayout(storedLayout.LayoutValue.Columns, defaultFormattingString);
        }

        ViewModel.ChangeLayout(storedLayout.LayoutValue, LayoutChangeConsequence.Reset);
    }

    public void SelectFirst()
    {
        _selectionSynchronizer.SelectFirst();
    }

    public void SelectLast()
    {
        _selectionSynchronizer.SelectLast();
    }

    public void SelectItemByVisibleFieldValue(string fieldName, object value)
    {
        // A null value is rejected before it reaches the synchronizer.
        value.ArgumentNotNull(nameof(value));

        _selectionSynchronizer.SelectItemByVisibleFieldValue(fieldName, value);
    }

    public void Select(IReadOnlyList<object> items)
    {
        _selectionSynchronizer.Select(items);
    }

    public void UnSelectAll()
    {
        _selectionSynchronizer.UnSelectAll();
    }

    public void SelectAll()
    {
        _selectionSynchronizer.SelectAll();
    }

    public void ForceRefreshVisibleData()
    {
        ViewModel.ForceRefreshVisibleData();
    }

    public void ChangeDataSource(IDataSource datasource)
    {
        ViewModel.UntypedDataSource = datasource;
    }

    public void Replace(TItem itemToReplace, TItem newItem)
    {
        // The index is read before the removal so that the new item takes the old position. For
        // example, an item at index 2 is removed and the new one is inserted at 2.
        var index = ((IList)DataSource).IndexOf(itemToReplace);
        Remove(itemToReplace);
        InsertAt(newItem, index);
    }

    public void InsertAt(TItem item, int index)
    {
        ((IList)DataSource).Insert(index, item);
    }

    public void SetEqualityComparer(IEqualityComparer<TItem> newComparer)
    {
        _equalityComparer = newComparer;
    }

    /// <summary>
    /// Uses the bulk method when available. Otherwise items are removed one by one, and the result
    /// is true whenever items is non-empty, whatever each Remove reports.
    /// </summary>
    public bool RemoveRange(IReadOnlyList<TItem> items)
    {
        if (DataSource is IListDataSource<TItem> listDataSource)
        {
            return listDataSource.RemoveRange(items);
        }

        var result = false;
        var list = (IList<TItem>)DataSource;

        foreach (var item in items)
        {
            result = true;
            list.Remove(item);
        }

        return result;
    }

    public void Add(TItem item)
    {
        Add(item, false);
    }

    public void AddRange(IReadOnlyList<TItem> items)
    {
        if (DataSource is IListDataSource<TItem> listDataSource)
        {
            listDataSource.AddRange(items);
            return;
        }

        var list = (IList<TItem>)DataSource;

        // das ist nötig damit keine Collection modified exception geworfen wird
        foreach (var item in items.ToList())
        {
            list.Add(item);
        }
    }

    /// <summary>
    /// Adds through the non-generic IList, then selects only the added item when requested.
    /// </summary>
    public void Add(TItem item, bool selectItemAfterAdd)
    {
        ((IList)DataSource).Add(item);

        if (selectItemAfterAdd)
        {
            Select(item);
        }
    }

    public bool Remove(TItem item)
    {
        return ((IList<TItem>)DataSource).Remove(item);
    }

    public void Select(Func<TItem, bool> predicate)
    {
        var items = DataSource.ToList().Where(predicate).ToList(); // nötig um InvalidOperationExceptions auszuschließen
        Select(items);
    }

    public void Select(IReadOnlyList<TItem> items)
    {
        // An empty list clears the selection instead of being passed to the synchronizer.
        if (!items.Any())
        {
            UnSelectAll();
            return;
        }

        _selectionSynchronizer.Select(items);
    }

    public void Select(TItem item)
    {
        // Wraps the single item in an object array for the synchronizer.
        _selectionSynchronizer.Select(item.YieldToArray<object>());
    }

    public void SaveCurrentListLayout()
    {
        // Asks the view to push its column state into CurrentLayout before that layout is checked
        // and saved.
        ViewModel.SynchronizeLayout();
        // Nothing is saved unless the model holds a layout and the current layout is valid.
        if (_model.HasLayout && ViewModel.CurrentLayout.IsValid())
        {
            _model.UpdateChanges(ViewModel.CurrentLayout);
            var saveResult = _model.SaveCurrentListLayout();
            if (!saveResult.Successful)
            {
                // On failure, the error is shown and the view keeps its unsaved layout.
                _messageWindowService.ShowMessage(
                    string.Format(ListViewResources.SpaltenEditor_Speichern_ErrorWindow_Message, saveResult.Error), false);
                return;
            }

            // After a successful save, the view switches to the model's current change set.
            var layout = _model.GetCurrentChangeSet();
            ViewModel.ChangeLayout(layout.LayoutValue);
        }
    }

    public void SortDataBy(params SortInfo[] sortInfos)
    {
        ViewModel.SortDataBy(sortInfos);
    }

    public IList<SortInfo> GetSortInfo()
    {
        return ViewModel.GetSortInfo();
    }
}

/// <summary>
/// Compares items by the TItem properties that carry KeyAttribute, found through reflection.
/// </summary>
internal sealed class ListViewEqualityComparer<TItem> : IEqualityComparer<TItem>
{
    private readonly IEnumerable<PropertyInfo> _keyColumns;
    private readonly Type _type;

    public ListViewEqualityComparer()
    {
        _type = typeof(TItem);
        // This is a deferred LINQ query, so the reflection filter runs again each time it is
        // enumerated, including in every Any or First call.
        _keyColumns = ItemTypeProperties.GetAllProperties(_type).Where(property => property.GetCustomAttributes(false).OfType<KeyAttribute>().Any());
    }

    public bool CanMatchByKey => _keyColumns.Any();

    public bool Equals(TItem x, TItem y)
    {
        // Two items are equal as soon as any single key property has equal values. A type without
        // key properties therefore never matches.
        return _keyColumns.Any(keyColumn =>
            keyColumn.GetValue(x).Equals(keyColumn.GetValue(y)));
    }

    internal IReadOnlyList<TItem> GetMatchesByKeyColumn(IList<TItem> source, IList<TItem> lookup)
    {
        // Only the first key column is used. For example, lookup keys {5, 7} select every source
        // item whose first key is 5 or 7, duplicates included.
        var firstLookupKeys = new HashSet<object?>(lookup.Select(x => _keyColumns.First().GetValue(x)));

        var result = new List<TItem>();

        foreach (var item in source)
        {
            if (firstLookupKeys.Contains(_keyColumns.First().GetValue(item)))
            {
                result.Add(item);
            }
        }

        return result;
    }

    public int GetHashCode(TItem obj)
    {
        // Falls back to the object's own hash code.
        return obj.GetHashCode();
    }
}
