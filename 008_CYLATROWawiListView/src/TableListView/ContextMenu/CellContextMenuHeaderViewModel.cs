/*
 * Holds the count of selected items and a display name for a cell context menu header, each
 * property writing its backing field through the base class's SetField.
 */
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.ListView.TableListView.ContextMenu;

internal sealed class CellContextMenuHeaderViewModel : ObservableObject
{		
	public int AmountOfItemsSelected
	{
		get { return _amountOfItemsSelected; }
		set { SetField(ref _amountOfItemsSelected, value); }
	}

	public string TableItemDisplayName
	{
		get { return _tableItemDisplayName; }
		set { SetField(ref _tableItemDisplayName, value); }
	}
			
	private int _amountOfItemsSelected;
	private string _tableItemDisplayName;

}
