/*
 * Base view model for a table list: it holds the current grid layout with its owner and key, the
 * sort order, the commands and an edit predicate, and tells the view about changes through events.
 * ChangeLayout raises UserLayoutChanged only when the layout differs, while
 * ChangeLayoutFromListView stores a layout without raising any event. SortDataBy replaces the
 * stored sort order and raises SortInfoChanged. Derived classes supply saving, the selected items
 * and the data source.
 */
using System.Collections;
using System.Collections.Specialized;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;

namespace CYLATRO.Wawi.ListView.TableListView;

internal abstract class TableListViewModelBase : DeprecatedViewModelBase, ITableListViewModel, ISortableListView
{
	internal event EventHandler<TableListViewModelBase>? DataSourceChanged;

	internal event EventHandler? UserLayoutChanged;

	internal event EventHandler<TableListViewModelBase>? RequestWriteCurrentLayoutToViewModel;

	/// <summary>
	/// Kept private and handed out only as copies by GetSortInfo, so the stored order changes only
	/// through SortDataBy.
	/// </summary>
	private readonly IList<SortInfo> _currentSortInfo = new List<SortInfo>();

	protected TableListViewModelBase(TableListViewCommands commands, IUserAccountService userAccountService)
	{
		this.TableListViewCommands = commands;
		this.UserAccountService = userAccountService;
		// Starts at GridLayout.Empty rather than null before any layout is applied.
		this.TableListViewUserLayout = GridLayout.Empty;
		// By default every cell of every item may be edited; internal code can replace this
		// predicate.
		AllowEditingCellWhen = (o, s) => true;
	}

	private void RaiseSortInfoChanged()
	{
		SortInfoChanged?.Invoke(this, EventArgs.Empty);
	}

	internal void RaiseRequestWriteCurrentLayoutToViewModel(TableListViewModelBase viewModel)
	{
		RequestWriteCurrentLayoutToViewModel?.Invoke(this, viewModel);
	}

	internal abstract void SaveLayout();

	internal void ChangeLayout(BenutzerKey ownerBenutzerKey, ListViewLayoutKey layoutKey,
		GridLayout layout)
	{
		this.TableListViewLayoutOwner = ownerBenutzerKey;
		this.TableListViewLayoutKey = layoutKey;

		// Owner and key are updated even when the layout is unchanged; only a differing layout
		// raises UserLayoutChanged.
		if (TableListViewUserLayout != layout)
		{
			TableListViewUserLayout = layout;
			RaiseUserLayoutChanged();
		}
	}

	internal void ChangeLayoutFromListView(GridLayout layout)
	{
		// Same comparison as ChangeLayout, but owner and key stay as they are and no event is
		// raised.
		if (TableListViewUserLayout != layout)
		{
			TableListViewUserLayout = layout;
		}
	}

	protected void RaiseDataSourceChanged()
	{
		// Passes this view model both as sender and as the event argument.
		DataSourceChanged?.Invoke(this, this);
	}

	private void RaiseUserLayoutChanged()
	{
		UserLayoutChanged?.Invoke(this, EventArgs.Empty);
	}

	public BenutzerKey TableListViewLayoutOwner { get; private set; } = default;
	public ListViewLayoutKey TableListViewLayoutKey { get; private set; } = default;

	public GridLayout TableListViewUserLayout { get; private set; }

	public TableListViewCommands TableListViewCommands { get; }

	public Func<object, string, bool> AllowEditingCellWhen
	{
		get;
		internal set;
	}

	internal IUserAccountService UserAccountService { get; }

	internal abstract INotifyCollectionChanged SelectedItemsCollection { get; }

	public IList<SortInfo> GetSortInfo()
	{
		// Returns a new list, so callers can change it without affecting the stored order.
		return _currentSortInfo.ToList();
	}

	public void SortDataBy(params SortInfo[] sortInfos)
	{
		// Calling with no arguments clears all sorting; the event fires even when the new order
		// equals the old one.
		_currentSortInfo.Clear();
		_currentSortInfo.AddRange(sortInfos);

		RaiseSortInfoChanged();
	}

	public event EventHandler? SortInfoChanged;

	public abstract IList<object> GetSelectedItems();

	public abstract TDataSource GetDataSource<TDataSource>()
		where TDataSource : class, IEnumerable;
}
