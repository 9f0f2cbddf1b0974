/*
 * Shared base for list view models. Selection calls are forwarded to the injected selection
 * synchronizer. Layout, sort order and the cell-editing and validation rules are kept here and
 * announced to the grid through events. Subclasses supply the data source, the item type, the
 * refresh events and layout synchronization. ChangeLayout stores only valid layouts and notifies
 * only on request, and SortDataBy replaces the whole sort list. The protected Raise methods are
 * the hooks a view listens to for opening cell editors, refreshing visible rows or resynchronizing
 * its layout.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal abstract class ListViewModelBase : DeprecatedViewModelBase,
												IListViewModel,
												ISortableListView
	{
		public abstract event EventHandler DataRefreshed;
		public abstract event EventHandler DataRefreshing;
		public abstract void SynchronizeLayout();
		public abstract TDataSource GetDataSource<TDataSource>() where TDataSource : class, IDataSource;
		public abstract Type GetItemType();

		public GridLayout DefaultLayout { get; set; } = GridLayout.Empty;
		/// <summary>
		/// Starts as GridLayout.Empty so CurrentLayout is never null. It is replaced only through
		/// ChangeLayout, which ignores invalid layouts.
		/// </summary>
		private GridLayout _currentSerializedLayout = GridLayout.Empty;
		/// <summary>
		/// Owned list that SortDataBy changes in place. Readers get a copy from GetSortInfo, so
		/// callers cannot alter the stored order.
		/// </summary>
		private readonly IList<SortInfo> _currentSortInfo = new List<SortInfo>();

		protected ListViewModelBase(ListViewCommands commands, ISelectionSynchronizer selectionSynchronizer)
		{
			SelectionSynchronizerBase = selectionSynchronizer;
			ListViewCommands = commands;

			// Defaults let every cell be edited and report no validation error for any value. The
			// internal setters let code in this assembly narrow both later.
			AllowEditingCellWhen = (_, _) => true;
			CellValueValidation = (_, _, _) => ValidationConstants.NoError();
		}

		/// <summary>
		/// Handlers are attached straight to the synchronizer's own event. With
		/// SelectionSynchronizer behind it, the first handler added here makes later requests go to
		/// the UI instead of its queue.
		/// </summary>
		public event EventHandler<ItemSelectionRequestEventArgs> RequestChangeItemSelection
		{
			add => SelectionSynchronizerBase.RequestChangeItemSelection += value;
			remove => SelectionSynchronizerBase.RequestChangeItemSelection -= value;
		}
		public event EventHandler? CurrentLayoutChanged;
		public event EventHandler<DataSourceChangedEventArgs>? DataSourceChanged;
		public event EventHandler<RequestOpenCellEditorEventArgs>? RequestOpenCellEditor;
		public event EventHandler? RequestRefreshVisibleData;
		public event EventHandler? RequestLayoutSynchronization;
		public event EventHandler? SortInfoChanged;

		public Func<object, string, bool> AllowEditingCellWhen { get; internal set; }
		public Func<object, string, object?, string?> CellValueValidation { get; internal set; }
		public IListViewCommands ListViewCommands { get; }
		public ISelectionSynchronizer SelectionSynchronizerBase { get; }

		public GridLayout CurrentLayout => _currentSerializedLayout;

		public void SelectItemByVisibleFieldValue(string idFieldName, object value)
		{
			SelectionSynchronizerBase.SelectItemByVisibleFieldValue(idFieldName, value);
		}
		public void SelectLast()
		{
			SelectionSynchronizerBase.SelectLast();
		}

		public void SelectFirst()
		{
			SelectionSynchronizerBase.SelectFirst();
		}

		public void SelectAll()
		{
			SelectionSynchronizerBase.SelectAll();
		}

		public void UnSelectAll()
		{
			SelectionSynchronizerBase.UnSelectAll();
		}
		public void Select(IReadOnlyList<object> items)
		{
			SelectionSynchronizerBase.Select(items);
		}

		protected virtual void RaiseCurrentLayoutChanged()
		{
			CurrentLayoutChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void RaiseDataSourceChanged(IDataSource? oldDataSource, IDataSource? newDataSource)
		{
			DataSourceChanged?.Invoke(this, new DataSourceChangedEventArgs(oldDataSource, newDataSource));
		}

		protected void RaiseRequestLayoutSynchronization()
		{
			RequestLayoutSynchronization?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void RaiseRequestRefreshVisibleData()
		{
			RequestRefreshVisibleData?.Invoke(this, EventArgs.Empty);
		}

		private void RaiseSortInfoChanged()
		{
			SortInfoChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void RaiseRequestOpenCellEditor(RequestOpenCellEditorEventArgs e)
		{
			RequestOpenCellEditor?.Invoke(this, e);
		}

		/// <summary>
		/// Invalid layouts are dropped silently. The event fires only when the layout really
		/// changed and the caller asked for Notify or Reset, so a grid that pushes its own layout
		/// back passes None (the default) and avoids a feedback loop.
		/// </summary>
		public void ChangeLayout(GridLayout newValue, LayoutChangeConsequence layoutChangeConsequence = LayoutChangeConsequence.None)
		{
			// IsValid runs first, so an invalid layout never reaches SetField. Short-circuiting
			// also means a layout equal to the stored one raises nothing, even when Notify or
			// Reset is passed.
			if (newValue.IsValid() && SetField(ref _currentSerializedLayout, newValue) &&
				LayoutChangeConsequence.None != layoutChangeConsequence)
			{
				RaiseCurrentLayoutChanged();
			}
		}

		public void ForceRefreshVisibleData()
		{
			RaiseRequestRefreshVisibleData();
		}

		/// <summary>
		/// Empty hooks that subclasses may override to react when an asynchronous operation starts
		/// or completes.
		/// </summary>
		public virtual void NotifyAsyncOperationCompleted()
		{
		}

		public virtual void NotifyAsyncOperationStarted()
		{

		}

		/// <summary>
		/// Returns a snapshot, so later selection changes do not alter the list the caller holds.
		/// </summary>
		public IList<object> GetSelectedItems()
		{
			return SelectionSynchronizerBase.SelectedObjects.ToList();
		}

		public void OpenCellEditor(object rowObject, string fieldName)
		{
			RaiseRequestOpenCellEditor(new RequestOpenCellEditorEventArgs(rowObject, fieldName));
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the stored sort order.
		/// </summary>
		public IList<SortInfo> GetSortInfo()
		{
			return _currentSortInfo.ToList();
		}

		/// <summary>
		/// Replaces the order rather than merging it. Calling with no arguments clears sorting, and
		/// SortInfoChanged fires even when the new order equals the old one.
		/// </summary>
		public void SortDataBy(params SortInfo[] sortInfos)
		{
			_currentSortInfo.Clear();
			_currentSortInfo.AddRange(sortInfos);
			RaiseSortInfoChanged();
		}
	}
}
