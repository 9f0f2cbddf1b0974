using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reactive.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using CYLATRO.Data.Contracts.TransferObjects;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Infrastructure;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.ListView.Contracts.Reflection;
using CYLATRO.Wawi.ListView.TableListView;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.WPF.Remoting;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
	/// <summary>
	///     Erstellt Spalten anhand der Konfiguration des Attachted-Property <see cref="ListViewProperties.GetListView" />
	///     sowie anhand des angehefteten DataContexts.
	///     Im Rahmen dieses Behaviors wird auf alle ListViews anhand des DataContexts des Grids geprüft, wenn sich dessen ItemsSource
	///     ändert.
	/// </summary>
	internal sealed class ListViewColumnGenerationBehavior : BehaviorWithDataContextBase<GridControl, IListViewModel>
	{
		/// <summary>
		/// Milliseconds passed to Rx Throttle. Item-change notifications closer together than this
		/// collapse into one rebuild: five changes 5 ms apart yield a single rebuild 20 ms after
		/// the last one.
		/// </summary>
		private const int ItemsourceChangedThrottling = 20;

		private readonly GridLayoutFactory _gridLayoutFactory =
			new GridLayoutFactory();

		/// <summary>
		/// Created from Application.Current.Dispatcher when the behavior is constructed. Throttle
		/// emits on a timer thread, so results are observed here to keep column changes on the
		/// dispatcher thread.
		/// </summary>
		private readonly SynchronizationContext _uiSynchronizationContext =
			new DispatcherSynchronizationContext(Application.Current.Dispatcher);

		private Type _currentItemSourceType;
		/// <summary>
		/// Properties of the current item type that drive dynamic column generation. They are
		/// recomputed together with the type in the CurrentItemSourceType setter.
		/// </summary>
		private IList<PropertyInfo> _currentTypeDynamicColumnGenerationProperties;
		/// <summary>
		/// Subscription to the throttled item-change stream; disposing it stops dynamic-column
		/// rebuilds.
		/// </summary>
		private IDisposable _dataSourceItemsChangedHandler;
		/// <summary>
		/// When true, the next ApplyCurrentDataContextLayout restores a layout and its annotations.
		/// When false, it only rebuilds dynamic columns and sorts. It starts as true so the first
		/// application restores a layout.
		/// </summary>
		private bool _layoutNeedsReevaluation = true;
		private bool _columnGenerationTriggered;

		/// <summary>
		/// Template for cells whose content is hidden. It is looked up in OnFirstHookUp and
		/// required by ApplyCurrentDataContextLayout.
		/// </summary>
		private ControlTemplate HideColumnContentTemplate { get; set; }

		private Type CurrentItemSourceType
		{
			get => _currentItemSourceType;

			set
			{
				// Assigning the same type again keeps the cached properties and does not force a
				// layout restore.
				if (_currentItemSourceType != value)
				{
					ItemTypeProperties.EnsureFlattenedTypeDescriptor(value);
					_currentItemSourceType = value;
					_currentTypeDynamicColumnGenerationProperties =
						TableListViewColumnFactory.
							GetPropertiesForDynamicColumnGeneration(value);
					_layoutNeedsReevaluation = true;
				}
			}
		}

		/// <summary>
		/// Order matters: the item type must be set, which fills the dynamic properties, and the
		/// base layout initialized before the layout is applied, because
		/// ApplyCurrentDataContextLayout reads both.
		/// </summary>
		protected override void OnDataContextAttached(IListViewModel attachedContext)
		{
			attachedContext.WeakSubscribe<ISortableListView, EventArgs>(nameof(ISortableListView.SortInfoChanged),
				HandleSortInfoChanged);

			attachedContext.WeakSubscribe(nameof(IListViewModel.CurrentLayoutChanged), HandleDataContextLayoutChanged);

			attachedContext.WeakSubscribe<IListViewModel, DataSourceChangedEventArgs>(nameof(IListViewModel.DataSourceChanged),
				HandleListViewModelDataSourceChanged);

			attachedContext.WeakSubscribe(nameof(IListViewModel.RequestLayoutSynchronization),
				HandleRequestLayoutSynchronization);

			EnableDataSourceObservation(attachedContext.GetDataSource<IDataSource>());

			CurrentItemSourceType = attachedContext.GetItemType();

			InitializeBaseLayout(attachedContext, AssociatedObject, CurrentItemSourceType);

			ApplyCurrentDataContextLayout(attachedContext, AssociatedObject, CurrentItemSourceType);

			RegisterForRdpEvents();
		}

		private void RegisterForRdpEvents()
		{
			RemoteDesktopMessagesHookService.Instance.AddSessionLoggedOffEventHandler(OnRemoteSessionLoggedOff);
			RemoteDesktopMessagesHookService.Instance.AddSessionDisconnectedEventHandler(OnRemoteSessionLoggedOff);
		}

		private void UnregisterFromRdpEvents()
		{
			RemoteDesktopMessagesHookService.Instance.RemoveSessionLoggedOffEventHandler(OnRemoteSessionLoggedOff);
			RemoteDesktopMessagesHookService.Instance.RemoveSessionDisconnectedEventHandler(OnRemoteSessionLoggedOff);
		}

		private void OnRemoteSessionLoggedOff(object sender, EventArgs e)
		{
			// Logoff and disconnect both route here; the null-conditional skips the call when no
			// data context is attached.
			AssociatedDataContext?.SynchronizeLayout();
		}

		private void InitializeBaseLayout(IListViewModel listViewModel,
			GridControl gridControl,
			Type itemSourceType)
		{
			// wenn DefaultLayout nicht vorhanden (durch .Empty) und für den aktuellen itemSourceType
			// kein ColumnGenerationLayout in Frage kommt dann erstmalig ein BaseLayout ermitteln
			if (!HasBaseLayout(listViewModel) &&
				!WaitingForColumnGeneration(gridControl))
			{
				// The base layout is captured from the grid's current columns. It is skipped while
				// auto generation is pending, so it is created later from the generated columns.
				listViewModel.DefaultLayout = CreateBaseLayout(gridControl, itemSourceType);
			}
		}

		private GridLayout CreateBaseLayout(GridControl gridControl, Type itemSourceType)
		{
			return _gridLayoutFactory.CreateBaseLayout(gridControl, itemSourceType);
		}

		private bool HasBaseLayout(IListViewModel listViewModel)
		{
			// A layout counts only when it is non-null and IsValid() holds.
			return listViewModel.DefaultLayout != null && listViewModel.DefaultLayout.IsValid();
		}

		private void HandleRequestLayoutSynchronization(object sender, EventArgs e)
		{
			// The grid is read on the UI thread; the sender is cast to the model that receives the
			// serialized layout.
			ExecuteAction.OnUIThread(() =>
				SyncronizeCurrentLayoutToViewModel((IListViewModel)sender, AssociatedObject));
		}

		private void SyncronizeCurrentLayoutToViewModel(IListViewModel listViewModel, GridControl gridControl)
		{
			if (gridControl != null)
			{
				SynchronizeCurrentSerializedLayout(listViewModel, gridControl);
			}
		}

		private void SynchronizeCurrentSerializedLayout(IListViewModel dataContext, GridControl gridControl)
		{
			// Serializes the grid's present state with ListViewLayoutGenerator.GetLayout and hands
			// it to the model through ChangeLayout.
			dataContext.ChangeLayout(
				ListViewLayoutGenerator.GetLayout(gridControl));
		}

		protected override void OnDataContextDetached(IListViewModel detachedContext)
		{
			// Observation is disposed first, so no throttled rebuild runs against the detached
			// model.
			DisableDataSourceObservation();

			detachedContext.WeakUnsubscribe<ISortableListView, EventArgs>(nameof(ISortableListView.SortInfoChanged),
				HandleSortInfoChanged);

			detachedContext.WeakUnsubscribe(nameof(IListViewModel.CurrentLayoutChanged),
				HandleDataContextLayoutChanged);

			detachedContext.WeakUnsubscribe<IListViewModel, DataSourceChangedEventArgs>(
				nameof(IListViewModel.DataSourceChanged),
				HandleListViewModelDataSourceChanged);

			detachedContext.WeakUnsubscribe(nameof(IListViewModel.RequestLayoutSynchronization), HandleRequestLayoutSynchronization);

			UnregisterFromRdpEvents();
		}

		protected override void SubscribeForEvents(GridControl control)
		{
			base.SubscribeForEvents(control);

			control.WeakSubscribe(nameof(GridControl.ItemsSourceChanged), AssociatedObjectItemsSourceChanged);

			// The display-text handler is chosen by view type. For TableView it is subscribed on
			// the grid, for TreeListView on the view itself. Other views get no handler.
			switch (control.View)
			{
				case TableView _:
					control.WeakSubscribe<CustomColumnDisplayTextEventArgs>(nameof(GridControl.CustomColumnDisplayText),
						HandleCustomColumnDisplayText);
					break;
				case TreeListView treeListView:
					treeListView.WeakSubscribe<TreeListCustomColumnDisplayTextEventArgs>(
						nameof(GridControl.CustomColumnDisplayText),
						HandleCustomColumnDisplayTextTreeListView);
					break;
			}
		}

		protected override void UnsubscribeFromEvents(GridControl control)
		{
			base.UnsubscribeFromEvents(control);
			DisableDataSourceObservation();
			// The auto-generation handlers are added only in OnFirstHookUp when auto generation is
			// on; here they are removed regardless.
			control.WeakUnsubscribe(nameof(GridControl.AutoGeneratedColumns), HandleGridControlAutoGeneratedColumns);
			control.WeakUnsubscribe(nameof(GridControl.AutoGeneratingColumn), HandleGridControlAutoGeneratingColumn);
			control.WeakUnsubscribe(nameof(GridControl.ItemsSourceChanged), AssociatedObjectItemsSourceChanged);
			UnsubscribeGridViewEvents(control);
		}

		private void UnsubscribeGridViewEvents(GridControl control)
		{
			switch (control.View)
			{
				case TableView _:
					control.WeakUnsubscribe<CustomColumnDisplayTextEventArgs>(nameof(GridControl.CustomColumnDisplayText),
																			  HandleCustomColumnDisplayText);
					break;
				case TreeListView treeListView:
					treeListView.WeakUnsubscribe<TreeListCustomColumnDisplayTextEventArgs>(
																						   nameof(GridControl.CustomColumnDisplayText),
																						   HandleCustomColumnDisplayTextTreeListView);
					break;
			}
		}

		protected override void OnFirstHookUp(GridControl gridControl)
		{
			base.OnFirstHookUp(gridControl);

			if (gridControl.AutoGenerateColumns != AutoGenerateColumnsMode.None)
			{
				// DevExpress generiert neue Spalten in AutoGeneratedColumns
				gridControl.WeakSubscribe(nameof(GridControl.AutoGeneratedColumns), HandleGridControlAutoGeneratedColumns);
				// prüfen, ob Spalten evtl. nicht angezeigt werden sollen			
				gridControl.WeakSubscribe<AutoGeneratingColumnEventArgs>(nameof(GridControl.AutoGeneratingColumn),
																		 HandleGridControlAutoGeneratingColumn);
			}
			else
			{
				_columnGenerationTriggered = true;
			}

			// A missing resource fails at hookup rather than when a layout is first applied.
			HideColumnContentTemplate = gridControl.TryFindResource("DefaultUnreadableContentCellTemplate") as ControlTemplate;
			if (HideColumnContentTemplate == null)
			{
				throw new ResourceReferenceKeyNotFoundException(
					"DefaultUnreadableContentCellTemplate wurde nicht gefunden",
					"DefaultUnreadableContentCellTemplate");
			}
		}

		private void HandleCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			var displayFormat = GridColumnOptions.GetDisplayFormatString(e.Column);
			// A custom format is applied only to non-enum value-type fields. A format of "N2"
			// becomes "{0:N2}", so 1234.5 is shown as "1,234.50" under the invariant culture.
			if (!string.IsNullOrWhiteSpace(displayFormat) && IsColumnTypeSupportedForCustomDisplayFormat(e.Column))
			{
				var format = $"{{0:{displayFormat}}}";
				e.DisplayText = string.Format(CultureInfo.InvariantCulture, format, e.Value);
			}
		}

		private void HandleCustomColumnDisplayTextTreeListView(object sender, TreeListCustomColumnDisplayTextEventArgs e)
		{
			var displayFormat = GridColumnOptions.GetDisplayFormatString(e.Column);
			if (!string.IsNullOrWhiteSpace(displayFormat) && IsColumnTypeSupportedForCustomDisplayFormat(e.Column))
			{
				// Same formatting as for TableView, using the tree list event arguments.
				var format = $"{{0:{displayFormat}}}";
				e.DisplayText = string.Format(CultureInfo.InvariantCulture, format, e.Value);
			}
		}

		private static bool IsColumnTypeSupportedForCustomDisplayFormat(ColumnBase column)
		{
			// IsClass is true for string, so string columns are excluded as well.
			return !column.FieldType.IsEnum && !column.FieldType.IsClass;
		}

		private void HandleGridControlAutoGeneratingColumn(object sender, AutoGeneratingColumnEventArgs e)
		{
			// Columns identified as error-message columns are suppressed during auto generation by
			// cancelling the event.
			if (ListViewColumnGenerator.IsErrorMessageColumn(e.Column))
			{
				((CancelRoutedEventArgs)e).Cancel = true;
			}
		}

		private void ApplyCurrentDataContextLayout(IListViewModel dataContext, GridControl gridControl,
			Type itemSourceType)
		{
			// Guards calls that arrive before OnFirstHookUp has found the template.
			if (HideColumnContentTemplate == null)
			{
				throw new ResourceReferenceKeyNotFoundException(
					"HideColumnContentTemplate nicht gefunden",
					"DefaultUnreadableContentCellTemplate");
			}
			var columnCollectionToChange = gridControl.Columns;

			if (columnCollectionToChange == null ||
				dataContext == null ||
				itemSourceType == null ||
				gridControl.ItemsSource == null ||
				WaitingForColumnGeneration(gridControl))
			{
				return;
			}

			gridControl.BeginColumnsUpdateForGrid();

			// The model's sort info is the fallback. It is replaced by the layout's sort when the
			// layout has sortable columns.
			var currentSortInfo = dataContext.GetSortInfo();
			// Dynamic columns are removed before restoring, so the layout applies only to static
			// columns; they are added again afterwards.
			RemoveAllDynamicColumns(columnCollectionToChange, gridControl);

			if (_layoutNeedsReevaluation)
			{
				var currentLayout = dataContext.CurrentLayout;
				var userAccountService =
					this.GetDependencyResolver().GetInstance<IUserAccountService>();
				// A valid current layout is preferred; otherwise the default layout is used.
				if (currentLayout.IsValid())
				{
					ListViewLayoutGenerator.RestoreListViewLayout(gridControl, currentLayout);
					ApplyColumnAnnotations(gridControl,
						ColumnAnnotationProcess.LayoutRestore,
						itemSourceType,
						HideColumnContentTemplate, userAccountService);
					currentSortInfo = GetSortInfos(currentLayout, currentSortInfo);
				}
				else
				{
					// Throws only when there is neither a valid default layout nor any
					// dynamic-column property. With dynamic properties present, an empty default
					// layout is accepted.
					if (!HasBaseLayout(dataContext) &&
						!_currentTypeDynamicColumnGenerationProperties.Any())
					{
						throw new InvalidOperationException(
							"Baselayout konnte nicht gefunden werden oder ist leer.");
					}

					ListViewLayoutGenerator.RestoreListViewLayout(gridControl, dataContext.DefaultLayout);
					ApplyColumnAnnotations(gridControl, ColumnAnnotationProcess.LayoutDefault, itemSourceType,
						HideColumnContentTemplate, userAccountService);
					currentSortInfo = GetSortInfos(dataContext.DefaultLayout, currentSortInfo);
				}

				// Reset so later calls, such as item-source changes, skip the restore until the
				// layout or item type changes again.
				_layoutNeedsReevaluation = false;
			}

			// Dynamic columns are added after the layout is restored, and sorting comes last, so
			// the sort can see every column.
			CreateDynamicColumnsFromSource(columnCollectionToChange, gridControl);
			//sortieren
			gridControl.SortGridByColumns(currentSortInfo);

			gridControl.EndColumnsUpdateForGrid();
		}

		private IList<SortInfo> GetSortInfos(GridLayout gridLayout, IList<SortInfo> fallback)
		{
			if (!HasSortInfos(gridLayout))
			{
				return fallback;
			}

			return GetSortInfos(gridLayout);
		}

		private IList<SortInfo> GetSortInfos(GridLayout currentLayout)
		{
			// Columns A {SortOrder 2, SortIndex 1}, B {SortOrder 1, SortIndex 0} and C {SortOrder
			// 0} give [B ascending, A descending]; C is left out.
			return currentLayout.Columns.Where((c) => ConsiderForSorting(c.Value))
								.OrderBy((u) => u.Value.SortIndex)
								.Select((m) => new SortInfo(m.Key, DetermineListSortDirection(m.Value)))
								.ToList();
		}

		private static bool ConsiderForSorting(GridLayoutColumn column)
		{
			// SortOrder 1 is ascending and 2 is descending. Any other value, or a SortIndex of -1
			// or lower, is ignored.
			return (column.SortOrder == 1 || column.SortOrder == 2) && column.SortIndex > -1;
		}

		private static ListSortDirection DetermineListSortDirection(GridLayoutColumn m)
		{
			switch (m.SortOrder)
			{
				case 1:
					return ListSortDirection.Ascending;
				case 2:
					return ListSortDirection.Descending;
				default:
					// Not reached from GetSortInfos, because ConsiderForSorting already filters
					// out other values.
					throw new NotSupportedException("Ungueltiger Wert");
			}
		}

		private bool HasSortInfos(GridLayout currentLayout)
		{
			return currentLayout.Columns.Any((c) => ConsiderForSorting(c.Value));
		}

		private bool WaitingForColumnGeneration(GridControl gridControl)
		{
			return gridControl.AutoGenerateColumns != AutoGenerateColumnsMode.None && !_columnGenerationTriggered;
		}

		private void AssociatedObjectItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
		{
			var grid = (GridControl)sender;
			var dataContext = (IListViewModel)grid.DataContext;
			var columns = grid.Columns;

			if (dataContext != null && columns != null)
			{
				grid.BeginColumnsUpdateForGrid();
				switch (grid.View)
				{
					// Format conditions are re-enabled on every new items source, inside
					// BeginUpdate/EndUpdate so they are changed as one batch.
					case TableView view when view.FormatConditions.Any():
						view.FormatConditions.BeginUpdate();
						view.FormatConditions.ForEach(fc => fc.IsEnabled = true);
						view.FormatConditions.EndUpdate();
						break;
					case TreeListView view when view.FormatConditions.Any():
						view.FormatConditions.BeginUpdate();
						view.FormatConditions.ForEach(fc => fc.IsEnabled = true);
						view.FormatConditions.EndUpdate();
						break;
				}

				// A new item type marks the layout for reevaluation, but this handler only
				// rebuilds dynamic columns. The restore happens on the next
				// ApplyCurrentDataContextLayout.
				CurrentItemSourceType = dataContext.GetItemType();
				CreateDynamicColumnsFromSource(columns, grid);
				grid.EndColumnsUpdateForGrid();
			}
		}

		private void CreateDynamicColumnsFromSource(IColumnCollection columnCollection, GridControl gridControl)
		{
			RemoveAllDynamicColumns(columnCollection, gridControl);

			if (CurrentItemSourceType != null && _currentTypeDynamicColumnGenerationProperties.Any())
			{
				// The data source is taken from AssociatedDataContext, not from the passed grid's
				// DataContext.
				var dataSource = AssociatedDataContext.GetDataSource<IDataSource>();
				// An empty or missing data source leaves the grid without dynamic columns, since
				// they were already removed above.
				if (dataSource == null || dataSource.IsEmpty())
				{
					return;
				}

				var columns = new List<ColumnBase>();

				foreach (var dynamicColumnGenerationProperty in _currentTypeDynamicColumnGenerationProperties)
				{
					// The property's DynamicColumnGenerationAttribute, or the default, is passed
					// to the generator. The generator may return several columns for one property.
					var currentDynamicColumnGenerationProperty =
						dynamicColumnGenerationProperty.GetCustomAttributeValueOrDefault<DynamicColumnGenerationAttribute,
							DynamicColumnGenerationAttribute>(gc => gc);
					var generatedColumns = ListViewColumnGenerator.GenerateDynamicColumnsFor(
						dynamicColumnGenerationProperty, dataSource, currentDynamicColumnGenerationProperty);

					columns.AddRange(generatedColumns);
				}

				if (columns.Any())
				{
					columns.ForEach(dc => columnCollection.Add(dc));
				}
			}
		}

		private void DisableDataSourceObservation()
		{
			_dataSourceItemsChangedHandler?.Dispose();
		}

		private void EnableDataSourceObservation(IDataSource dataSource)
		{
			if (dataSource == null)
			{
				return;
			}

			// Pipeline: items changed, then throttled by 20 ms, then marshalled to the UI context,
			// then HandleDataSourceItemsChanged. A null source leaves the previous handler field
			// untouched.
			_dataSourceItemsChangedHandler =
				dataSource.WhenDataSourceItemsChanged
						  .Throttle(TimeSpan.FromMilliseconds(ItemsourceChangedThrottling))
						  .ObserveOn(_uiSynchronizationContext)
						  .Subscribe(HandleDataSourceItemsChanged);
		}

		private void HandleDataContextLayoutChanged(object sender, EventArgs e)
		{
			ExecuteAction.OnUIThread(() =>
			{
				// Set before applying, so a full restore runs even when the item type is
				// unchanged.
				_layoutNeedsReevaluation = true;
				var listViewModel = (IListViewModel)sender;
				var gridControl = AssociatedObject;
				var currentItemSourceType = CurrentItemSourceType;

				if (listViewModel != null &&
					gridControl != null &&
					currentItemSourceType != null)
				{
					ApplyCurrentDataContextLayout(listViewModel, gridControl, currentItemSourceType);
				}
			});
		}

		private void HandleSortInfoChanged(object sender, EventArgs e)
		{
			ExecuteAction.OnUIThread(() =>
			{
				if (AssociatedObject != null &&
					AssociatedDataContext != null)
				{
					// Only sorting is reapplied; columns stay as they are.
					AssociatedObject.SortGridByColumns(AssociatedDataContext.GetSortInfo());
				}
			});
		}

		private void HandleDataSourceItemsChanged(IDataSource dataSource)
		{
			// For queryable sources, the async server-mode controller is refreshed so
			// instant-feedback data reloads.
			if (dataSource is IQueryableDataSource)
			{
				RefreshInstantFeedbackData();
			}

			var columns = AssociatedObject?.Columns;
			if (columns != null)
			{
				AssociatedObject.BeginColumnsUpdateForGrid();
				CreateDynamicColumnsFromSource(columns, AssociatedObject);
				AssociatedObject.EndColumnsUpdateForGrid();
			}
		}

		private void RefreshInstantFeedbackData()
		{
			// The as-casts yield null for any other controller or data source, which makes the
			// refresh a no-op.
			var asyncDataController =
				(AssociatedObject.DataController as DevExpress.Xpf.Data.AsyncServerModeGridDataController)?.DataSource as
					DevExpress.Data.Async.Helpers.AsyncListServer2DatacontrollerProxy;

			asyncDataController?.Refresh(Array.Empty<DictionaryEntry>());
		}

		private void HandleGridControlAutoGeneratedColumns(object sender, RoutedEventArgs routedEventArgs)
		{
			var gridControl = (GridControl)sender;
			var listViewModel = (IListViewModel)gridControl.DataContext;
			var itemSourceType = CurrentItemSourceType;
			// Set before InitializeBaseLayout, so WaitingForColumnGeneration is false and the base
			// layout is taken from the generated columns.
			_columnGenerationTriggered = true;
			if (listViewModel != null &&
				itemSourceType != null)
			{
				InitializeBaseLayout(listViewModel, gridControl, itemSourceType);
				ApplyCurrentDataContextLayout(listViewModel, gridControl, itemSourceType);
			}
		}

		private void HandleListViewModelDataSourceChanged(object sender, DataSourceChangedEventArgs e)
		{
			// The old subscription is disposed before the new source is observed, so only one
			// stream drives rebuilds. A null new source leaves no observation.
			DisableDataSourceObservation();
			EnableDataSourceObservation(e.NewDataSource);
		}

		private void RemoveAllDynamicColumns(IColumnCollection columnCollection, GridControl gridControl)
		{
			// ToList takes a snapshot because the collection is modified inside the loop.
			var dynamicCols = columnCollection.OfType<ColumnBase>()
											  .Where(ListViewColumnGenerator.IsDynamicGeneratedColumn)
											  .ToList();

			if (dynamicCols.Any())
			{
				foreach (var dynamicCol in dynamicCols)
				{
					columnCollection.Remove(dynamicCol);
					// The removed column's filter is cleared from the grid as well.
					gridControl?.ClearColumnFilter(dynamicCol);
				}
			}
		}

		private void ApplyColumnAnnotations(GridControl gridControl, ColumnAnnotationProcess columnAnnotationsToApply,
			Type itemSourceType, ControlTemplate hideColumnContentTemplate, IUserAccountService userAccountService)
		{
			// With no columns there is nothing to annotate.
			if (gridControl.Columns.Count == 0)
			{
				return;
			}

			// The column properties of the item type are applied together with the process kind
			// (LayoutRestore or LayoutDefault), the hide template and the user account service.
			var propertiesForColumns = ListViewColumnGenerator.GetColumnPropertiesFor(itemSourceType);

			ListViewColumnGenerator.ApplyColumnAnnotationsToColumnCollection(gridControl, columnAnnotationsToApply,
				propertiesForColumns, hideColumnContentTemplate, userAccountService);
		}
	}
}
