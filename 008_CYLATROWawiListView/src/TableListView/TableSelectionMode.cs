/*
 * Chooses whether a table lets the user select several rows or only one.
 */
namespace CYLATRO.Wawi.ListView.TableListView;

public enum TableSelectionMode
{
    MultipleRow,
    SingleRow
}
