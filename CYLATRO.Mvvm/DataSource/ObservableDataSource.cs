/*
 * Holds items in an ObservableCollection and reloads them from a synchronous or asynchronous
 * loader. Both refresh paths raise DataRefreshing and set IsLoading around the load. They then
 * replace the items through Load via ExecuteAction.OnUIThread and raise DataRefreshed. Batch
 * groups bulk changes so DataSourceItemsChanged fires once per bulk operation, while
 * CollectionChanged still fires per item.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reactive;
using System.Reactive.Linq;
using CYLATRO.Shared.Threading;

namespace CYLATRO.Mvvm.DataSource;

/// <summary>
/// Observable collection filled by a loader function. RefreshData replaces all items with what
/// the loader returns now; without a loader the items are kept as they are.
/// </summary>
public class ObservableDataSource<T> : ObservableCollection<T>, IListDataSource<T>
{
    /// <summary>
    /// Set only by the synchronous-loader constructor; RefreshData calls it directly instead of
    /// through Task.Run.
    /// </summary>
    private readonly Func<IEnumerable<T>> _syncLoader;
    /// <summary>
    /// Null only for the item constructors, where both refreshes just raise the events and keep the
    /// items.
    /// </summary>
    private readonly Func<CancellationToken, Task<IEnumerable<T>>> _loader;
    private bool _isLoading;
    /// <summary>
    /// Nesting depth of Batch; while it is above zero, OnCollectionChanged skips
    /// DataSourceItemsChanged.
    /// </summary>
    private int _suppressItemsChanged;

    public ObservableDataSource()
    {
    }

    public ObservableDataSource(IEnumerable<T> items)
        : base(items ?? Enumerable.Empty<T>())
    {
    }

    /// <summary>
    /// The loader is first called by RefreshData, not here.
    /// </summary>
    public ObservableDataSource(Func<IEnumerable<T>> loader)
    {
        ArgumentNullException.ThrowIfNull(loader);
        _syncLoader = loader;
        _loader = _ => Task.FromResult(loader());
    }

    private ObservableDataSource(Func<CancellationToken, Task<IEnumerable<T>>> loader)
    {
        _loader = loader;
    }

    /// <summary>
    /// A source that loads asynchronously; it stays empty until the first refresh.
    /// </summary>
    public static ObservableDataSource<T> CreateWithAsyncRefreshFunction(Func<Task<IEnumerable<T>>> loader)
    {
        ArgumentNullException.ThrowIfNull(loader);
        return new ObservableDataSource<T>(_ => loader());
    }

    public event EventHandler DataRefreshing;

    public event EventHandler DataRefreshed;

    public event EventHandler DataSourceItemsChanged;

    public event EventHandler<bool> IsLoadingChanged;

    public bool IsLoading
    {
        get => _isLoading;
        private set
        {
            // IsLoadingChanged is raised only on a real change, so each refresh raises it at most
            // twice.
            if (_isLoading != value)
            {
                _isLoading = value;
                IsLoadingChanged?.Invoke(this, value);
            }
        }
    }

    /// <summary>
    /// Each access builds a new observable; subscribing adds a DataRefreshed handler and disposing
    /// the subscription removes it.
    /// </summary>
    public IObservable<EventArgs> WhenDataRefreshed =>
        Observable.FromEventPattern<EventHandler, EventArgs>(h => DataRefreshed += h, h => DataRefreshed -= h).Select(x => x.EventArgs);

    public IObservable<IDataSource> WhenDataSourceItemsChanged =>
        Observable.FromEventPattern(h => DataSourceItemsChanged += h, h => DataSourceItemsChanged -= h).Select(_ => (IDataSource)this);

    public bool IsEmpty() => Count == 0;

    /// <summary>
    /// Loads the items again and waits for it; an asynchronous loader runs on the thread pool
    /// while the items are replaced on the UI thread.
    /// </summary>
    public void RefreshData()
    {
        DataRefreshing?.Invoke(this, EventArgs.Empty);
        if (_loader != null)
        {
            IsLoading = true;
            try
            {
                // A null loader result becomes an empty list, so the refresh clears all items. The
                // async loader runs under Task.Run and is waited on, so its continuations do not
                // need the blocked calling thread.
                var items = (_syncLoader != null
                        ? _syncLoader()
                        : Task.Run(() => _loader(CancellationToken.None)).GetAwaiter().GetResult())
                    ?.ToList() ?? new List<T>();
                ExecuteAction.OnUIThread(() => Load(items));
            }
            finally
            {
                // Reset in finally so a throwing loader still leaves IsLoading false; the
                // exception then propagates and DataRefreshed is not raised.
                IsLoading = false;
            }
        }

        DataRefreshed?.Invoke(this, EventArgs.Empty);
    }

    public async Task RefreshDataAsync(CancellationToken cancellationToken = default)
    {
        DataRefreshing?.Invoke(this, EventArgs.Empty);
        if (_loader != null)
        {
            IsLoading = true;
            try
            {
                var items = (await _loader(cancellationToken).ConfigureAwait(true))?.ToList() ?? new List<T>();
                // Stops a load whose loader ignored the token before the items are replaced;
                // IsLoading is reset and DataRefreshed is skipped.
                cancellationToken.ThrowIfCancellationRequested();
                ExecuteAction.OnUIThread(() => Load(items));
            }
            finally
            {
                IsLoading = false;
            }
        }

        DataRefreshed?.Invoke(this, EventArgs.Empty);
    }

    public void AddRange(IEnumerable<T> items)
    {
        var list = items?.ToList() ?? new List<T>();
        // A null or empty input returns without raising DataSourceItemsChanged.
        if (list.Count == 0)
        {
            return;
        }

        Batch(() => list.ForEach(Add));
    }

    public bool RemoveRange(IEnumerable<T> items)
    {
        var list = items?.ToList() ?? new List<T>();
        // Unlike AddRange, this always runs Batch, so even an empty list raises
        // DataSourceItemsChanged. The result reflects items given, not items found: removing two
        // items, one of them absent, returns true.
        Batch(() => list.ForEach(x => Remove(x)));
        return list.Count > 0;
    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        base.OnCollectionChanged(e);
        // Outside a batch each change raises DataSourceItemsChanged itself; inside one, Batch
        // raises it once at the end.
        if (_suppressItemsChanged == 0)
        {
            DataSourceItemsChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    private void Load(IEnumerable<T> items)
    {
        Batch(() =>
        {
            // Loading three items gives one Reset and three Add notifications on
            // CollectionChanged, but a single DataSourceItemsChanged.
            Clear();
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                Add(item);
            }
        });
    }

    private void Batch(Action action)
    {
        // A counter rather than a flag, so nested batches keep the suppression until the outermost
        // one ends.
        _suppressItemsChanged++;
        try
        {
            action();
        }
        finally
        {
            _suppressItemsChanged--;
        }

        // Raised after the finally, so an action that throws raises no DataSourceItemsChanged.
        DataSourceItemsChanged?.Invoke(this, EventArgs.Empty);
    }
}
