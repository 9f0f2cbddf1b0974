/*
 * Holds the list state the view binds to: the data source, the selection kept by a selection
 * synchronizer, and events for data refreshes and asynchronous operations. The controller passes
 * in a synchronizer it shares, and this class mirrors that synchronizer's SelectedItems into the
 * older SelectedItem and CurrentItem properties. The data source is stored untyped and exposed
 * typed by a cast, so a source of another item type gives a null DataSource.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.Presentation;

internal sealed class ListViewModel<TItem> : ListViewModelBase, IListViewModel<TItem>
    where TItem : class, INotifyPropertyChanged
{
    /// <summary>
    /// The chained constructors supply a new synchronizer and an empty ObservableDataSource when
    /// none is given.
    /// </summary>
    public ListViewModel(ListViewCommands commands)
        : this(commands, new SelectionSynchronizer<TItem>())
    {
    }

    public ListViewModel(ListViewCommands commands, ISelectionSynchronizer<TItem> selectionSynchronizer)
        : this(commands, selectionSynchronizer, new ObservableDataSource<TItem>())
    {
    }

    public ListViewModel(ListViewCommands commands, ISelectionSynchronizer<TItem> selectionSynchronizer, IDataSource dataSource)
        : base(commands, selectionSynchronizer)
    {
        SelectionSynchronizer = selectionSynchronizer;
        UntypedDataSource = dataSource;

        // A weak subscription, so the synchronizer does not keep this view model alive.
        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>
            .AddHandler(selectionSynchronizer, nameof(INotifyPropertyChanged.PropertyChanged), HandleSelectionSynchronizerPropertyChanged);
    }

    public ISelectionSynchronizer<TItem> SelectionSynchronizer { get; }
    public string DisplayName { get; set; }
    public event EventHandler<EventArgs>? AsyncOperationStarted;
    public event EventHandler<EventArgs>? AsyncOperationCompleted;

    /// <summary>
    /// Handlers stay attached to the source that was current when they subscribed. They do not move
    /// when the source is changed.
    /// </summary>
    public override event EventHandler? DataRefreshed
    {
        add => DataSource.DataRefreshed += value;
        remove => DataSource.DataRefreshed -= value;
    }

    public override event EventHandler? DataRefreshing
    {
        add => DataSource.DataRefreshing += value;
        remove => DataSource.DataRefreshing -= value;
    }

    private IDataSource? _dataSource;

    [Obsolete("Bitte nur noch die SelectedItems Collection verwenden und das gewünschte Element herausholen.")]
    public TItem SelectedItem
    {
        get => _selectedItem;
        set => SetField(ref _selectedItem, value);
    }

    private TItem? _selectedItem;

    [Obsolete("Bitte nur noch die SelectedItems Collection verwenden und das gewünschte Element herausholen.")]
    public TItem CurrentItem
    {
        get => _currentItem;
        set => SetField(ref _currentItem, value);
    }

    private TItem? _currentItem;

    public IDataSource UntypedDataSource
    {
        get => _dataSource;
        internal set
        {
            var oldDataSource = _dataSource;

            // Only a real change raises the typed DataSource notification and DataSourceChanged
            // with the old and new source.
            if (SetField(ref _dataSource, value))
            {
                RaisePropertyChanged(nameof(DataSource));
                RaiseDataSourceChanged(oldDataSource, value);
            }
        }
    }

    /// <summary>
    /// The as cast gives null when the source is not an IDataSource&lt;TItem&gt;.
    /// </summary>
    public IDataSource<TItem> DataSource => UntypedDataSource as IDataSource<TItem>;

    public IReadOnlyList<TItem> SelectedItems => SelectionSynchronizer.SelectedItems;

    private void HandleSelectionSynchronizerPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(SelectionSynchronizer.SelectedItems))
        {
            // The last selected item becomes both SelectedItem and CurrentItem, and an empty
            // selection gives null. The fields are written directly, then all three notifications
            // are raised.
            _selectedItem = SelectedItems.LastOrDefault();
            _currentItem = _selectedItem;

            RaisePropertyChanged(nameof(SelectedItems));
            RaisePropertyChanged(nameof(SelectedItem));
            RaisePropertyChanged(nameof(CurrentItem));
        }
    }

    private void RaiseAsyncOperationCompleted()
    {
        AsyncOperationCompleted?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseAsyncOperationStarted()
    {
        AsyncOperationStarted?.Invoke(this, EventArgs.Empty);
    }

    public override void SynchronizeLayout()
    {
        RaiseRequestLayoutSynchronization();
    }

    public override TDataSource GetDataSource<TDataSource>()
    {
        return this.DataSource as TDataSource;
    }

    /// <summary>
    /// The base handling runs before the event is raised, in the same order as
    /// NotifyAsyncOperationStarted.
    /// </summary>
    public override void NotifyAsyncOperationCompleted()
    {
        base.NotifyAsyncOperationCompleted();

        RaiseAsyncOperationCompleted();
    }

    public override void NotifyAsyncOperationStarted()
    {
        base.NotifyAsyncOperationStarted();

        RaiseAsyncOperationStarted();
    }

    public override Type GetItemType()
    {
        // Without a data source this is TItem. Otherwise it is the element type read from the
        // source's enumerable interface.
        return DataSource == null ? typeof(TItem) : DataSource.GetType().GetGenericTypeDefinitionOfIEnumerable();
    }
}
