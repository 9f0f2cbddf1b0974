/*
 * WPF list control for a paged, server-backed ISqlDataSource taken from the DataContext's view
 * model. Sorting, filtering and the visible column set are not applied to the loaded rows. They
 * are passed to the data source, which then refreshes. A template button fetches the next page,
 * and a text block shows how many rows are loaded. The constructor subscribes to layout and
 * DataContext changes. OnApplyTemplate wires the template parts and grid events. Data source
 * events keep the button, busy indicator and count text in step with loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts.Datasource;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.ListView.TableListView;

namespace CYLATRO.Wawi.ListView.SqlListView;

[TemplatePart(Name = "PARTGridControl", Type = typeof(WawiGridControl))]
[DesignTimeVisible]
public class SqlListViewControl : TableListViewControl
{
    #region TemplateNames

    /// <summary>
    /// Part names must match the control template. The load-next button is required, because
    /// OnApplyTemplate subscribes to it without a null check.
    /// </summary>
    private const string PartLoadNextButton = "PARTLoadNextButton";
    private const string PartLoadedItemsTextBlock = "PARTLoadedItemsTextBlock";
    private const string PartBusyIndicator = "PARTBusyIndicator";

    #endregion

    /// <summary>
    /// Composite format whose {0} receives the loaded row count. When it is null, the
    /// ListViewResources text is used.
    /// </summary>
    public static readonly DependencyProperty ItemCountTextFormatProperty
        = DependencyProperty.Register("ItemCountTextFormat", typeof(string), typeof(SqlListViewControl), new PropertyMetadata(null));

    #region Controls

    private SimpleButton _loadNextButton;
    private IList<GridColumn> _gridColumns;
    /// <summary>
    /// Pending filter debounce. It is null when no filter refresh is waiting.
    /// </summary>
    private DispatcherTimer _filterDebounceTimer;

    #endregion

    #region Template Bindings

    private System.Windows.Controls.TextBlock _itemsTextBlock;
    private WaitIndicator _busyIndicator;

    /// <summary>
    /// Makes the theme style keyed on this type apply instead of the base control's style.
    /// </summary>
    static SqlListViewControl()
    {
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SqlListViewControl), new FrameworkPropertyMetadata(typeof(SqlListViewControl)));
    }

    public string ItemCountTextFormat
    {
        get
        {
            return (string)GetValue(ItemCountTextFormatProperty);
        }
        set
        {
            SetValue(ItemCountTextFormatProperty, value);
        }
    }

    public SqlListViewControl()
    {
        ColumnLayoutApplied += OnColumnLayoutApplied;
        DataContextChanged += OnDataContextChanged;
    }

    /// <summary>
    /// In design mode nothing is wired. The base template is applied before GridControl is read.
    /// </summary>
    public override void OnApplyTemplate()
    {
        if (this.IsInDesignMode())
        {
            return;
        }
        base.OnApplyTemplate();
        _loadNextButton = (SimpleButton)GetTemplateChild(PartLoadNextButton);
        _loadNextButton.Click += async (_, _) => await LoadNextClicked().ConfigureAwait(false);
        // Without a data source, the button starts disabled.
        _loadNextButton.IsEnabled = GetDataSource()?.HasNext ?? false;

        _itemsTextBlock = (System.Windows.Controls.TextBlock)GetTemplateChild(PartLoadedItemsTextBlock);
        _busyIndicator = (WaitIndicator)GetTemplateChild(PartBusyIndicator);
        var gridControl = GridControl;
        gridControl.StartSorting += GridControlOnStartSorting;
        gridControl.FilterChanged += GridControlOnFilterChanged;
        if (_itemsTextBlock is not null && GetDataSource( ) is not null)
        {
            _itemsTextBlock.Text = string.Format(ItemCountTextFormat ?? ListViewResources.SqlListView_Einträge_geladen, GetDataSource()?.Count ?? 0);
        }
    }

    /// <summary>
    /// The update is marshalled through ExecuteAction.OnUIThread because it touches controls. While
    /// loading, the button is disabled and the busy indicator shown. When loading ends, the button
    /// is enabled only if HasNext is true, and the count text is refreshed.
    /// </summary>
    private void DataSourceOnIsLoadingChanged(object sender, bool isLoading)
    {
        ExecuteAction.OnUIThread(() =>
        {
            _loadNextButton.IsEnabled = !isLoading && GetDataSource()?.HasNext == true;
            _busyIndicator.DeferedVisibility = isLoading;
            if (!isLoading)
            {
                _itemsTextBlock.Text = string.Format(ItemCountTextFormat ?? ListViewResources.SqlListView_Einträge_geladen, GetDataSource()!.Count);
            }
        });
    }

    /// <summary>
    /// Debounces filter edits. Each change stops the pending timer and starts a new 500 ms one, so
    /// three edits 200 ms apart cause one refresh 500 ms after the last. The event is marked
    /// handled only when a data source exists.
    /// </summary>
    private void GridControlOnFilterChanged(object sender, RoutedEventArgs e)
    {
        if (GetDataSource() is not null)
        {
            _filterDebounceTimer?.Stop();
            _filterDebounceTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.Normal, FilterTimerOnElapsed, Dispatcher.CurrentDispatcher);
            _filterDebounceTimer.Start();
            e.Handled = true;
        }
    }

    /// <summary>
    /// The filter is read from the grid when the timer fires, so the latest criteria are sent. The
    /// data source is assumed to still be present.
    /// </summary>
    private async void FilterTimerOnElapsed(object sender, EventArgs e)
    {
        _filterDebounceTimer.Stop();
        _filterDebounceTimer = null;
        var dataSource = GetDataSource()!;
        dataSource.SetFilterCriteria(GridControl.FilterCriteria);
        await dataSource.RefreshDataAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// The sort is handed to the server. A refresh runs only when SetSortInfo reports a change, and
    /// the event is marked handled before the refresh is awaited, so the grid does not sort the
    /// loaded rows locally.
    /// </summary>
    private async void GridControlOnStartSorting(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        var gridSortInfoCollection = GridControl.SortInfo;
        var dataSource = GetDataSource()!;
        var sortChanged = dataSource.SetSortInfo(gridSortInfoCollection.Select(GetColumnInfo).ToList());
        if (sortChanged)
        {
            await dataSource.RefreshDataAsync().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Only Ascending maps to ASC. Any other direction, including None, becomes DESC.
    /// </summary>
    private SortColumn GetColumnInfo(GridSortInfo arg)
    {
        return new SortColumn(arg.FieldName, arg.SortOrder == ListSortDirection.Ascending ? "ASC" : "DESC");
    }

    /// <summary>
    /// Handlers are removed from the old view model's data source. The current DataContext's source
    /// is then subscribed in both branches, because DataContext already holds the new value here.
    /// </summary>
    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is TableListViewModelBase oldViewModel)
        {
            RegisterForDataSourceEvents(oldViewModel.GetDataSource<System.Collections.IEnumerable>() as ISqlDataSource);
        }
        else
        {
            RegisterForDataSourceEvents(null);
        }

        if (e.NewValue is TableListViewModelBase viewModel)
        {
            var dataSource = viewModel.GetDataSource<System.Collections.IEnumerable>() as ISqlDataSource;
            // Columns are pushed only if a layout has already been applied. Otherwise
            // OnColumnLayoutApplied does it later.
            if (dataSource is not null && _gridColumns is not null)
            {
                AssignColumnLayoutToDatasource(_gridColumns, dataSource);
            }
            // A context whose data source is not an ISqlDataSource shows no loaded rows and no
            // further page, as in OnApplyTemplate.
            var sqlDataSource = GetDataSource();
            if (_itemsTextBlock is not null)
            {
                _itemsTextBlock.Text = string.Format(ItemCountTextFormat ?? ListViewResources.SqlListView_Einträge_geladen, sqlDataSource?.Count ?? 0);
            }
            if (_loadNextButton is not null)
            {
                _loadNextButton.IsEnabled = sqlDataSource?.HasNext ?? false;
            }
        }
    }

    /// <summary>
    /// Unsubscribing before subscribing means the same source cannot end up with duplicate handlers
    /// when old and new are the same.
    /// </summary>
    private void RegisterForDataSourceEvents(ISqlDataSource oldDataSource)
    {
        if (oldDataSource is not null)
        {
            oldDataSource.IsLoadingChanged -= DataSourceOnIsLoadingChanged;
            oldDataSource.CollectionChanged -= DataSourceOnCollectionChanged;
        }

        var dataSource = GetDataSource();
        if (dataSource is not null)
        {
            dataSource.IsLoadingChanged += DataSourceOnIsLoadingChanged;
            dataSource.CollectionChanged += DataSourceOnCollectionChanged;
        }
    }

    private void DataSourceOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _itemsTextBlock.Text = string.Format(ItemCountTextFormat ?? ListViewResources.SqlListView_Einträge_geladen, GetDataSource()!.Count);
    }

    /// <summary>
    /// The first layout only records the columns on the source without a refresh. Later layouts
    /// also refresh. A null layout resets the field, so the next call counts as a first layout
    /// again.
    /// </summary>
    private async void OnColumnLayoutApplied(object? c, IList<GridColumn>? e)
    {
        var initialLayoutApplied = _gridColumns is not null;
        _gridColumns = e;
        var dataSource = GetDataSource();
        if (_gridColumns is not null && dataSource is not null)
        {
            AssignColumnLayoutToDatasource(_gridColumns, dataSource);
            if (initialLayoutApplied)
            {
                await dataSource.RefreshDataAsync().ConfigureAwait(false);
            }
        }
    }

    private void AssignColumnLayoutToDatasource(IList<GridColumn>? gridColumns, ISqlDataSource sqlDataSource)
    {
        // Passes the columns' field names, or null when there are no columns.
        sqlDataSource.SetColumns(gridColumns?.Select(x => x.FieldName).ToList());
    }

    private ISqlDataSource GetDataSource()
    {
        // Resolved from the DataContext on every call. The result is null when the DataContext is
        // not an ITableListViewModel.
        return (DataContext as Contracts.TableListView.ITableListViewModel)?.GetDataSource<ISqlDataSource>();
    }

    private async Task LoadNextClicked()
    {
        // Without a data source the click does nothing.
        var datasource = GetDataSource();
        if (datasource is not null)
        {
            await datasource.FetchNextAsync().ConfigureAwait(false);
        }
    }
    #endregion

}
