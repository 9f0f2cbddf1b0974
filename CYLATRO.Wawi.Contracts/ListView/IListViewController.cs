using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// The untyped part of a list controller the list commands call.
    /// </summary>
    public interface IListViewController : ICanCallColumnEditor, ISaveListLayoutController, ISortableListView
    {
        void RefreshData(bool restoreSelection = false);

        void SelectAll();
    }
}
