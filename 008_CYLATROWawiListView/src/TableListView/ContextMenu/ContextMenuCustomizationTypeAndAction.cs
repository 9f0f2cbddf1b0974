/*
 * Declares two enums, one listing the item kinds Entry, Separator and Header, the other the
 * actions Add and Remove.
 */
namespace CYLATRO.Wawi.ListView.TableListView.ContextMenu;

public enum ContextMenuCustomizationType
{
    Entry,
    Separator,
    Header
}

public enum ContextMenuCustomizationAction
{
	Add,
    Remove
}
