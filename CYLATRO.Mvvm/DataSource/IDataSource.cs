using System.Collections;

namespace CYLATRO.Mvvm.DataSource;

/// <summary>
/// A list of items that loads itself again on request and tells when it does so.
/// </summary>
public interface IDataSource : IEnumerable
{
    event EventHandler DataRefreshing;

    event EventHandler DataRefreshed;

    /// <summary>
    /// Raised after items were added, removed or replaced (refreshes included).
    /// </summary>
    event EventHandler DataSourceItemsChanged;

    event EventHandler<bool> IsLoadingChanged;

    bool IsLoading { get; }

    IObservable<EventArgs> WhenDataRefreshed { get; }

    IObservable<IDataSource> WhenDataSourceItemsChanged { get; }

    bool IsEmpty();

    void RefreshData();

    Task RefreshDataAsync(CancellationToken cancellationToken = default);
}
