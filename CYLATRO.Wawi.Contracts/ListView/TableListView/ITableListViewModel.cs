using System.Collections;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;

namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    /// <summary>
    /// The untyped view model a table list binds to.
    /// </summary>
    public interface ITableListViewModel : ISortableListView
    {
        BenutzerKey TableListViewLayoutOwner { get; }

        ListViewLayoutKey TableListViewLayoutKey { get; }

        GridLayout TableListViewUserLayout { get; }

        TableListViewCommands TableListViewCommands { get; }

        /// <summary>
        /// Decides per row and field name whether a cell may be edited.
        /// </summary>
        Func<object, string, bool> AllowEditingCellWhen { get; }

        IList<object> GetSelectedItems();

        TDataSource GetDataSource<TDataSource>() where TDataSource : class, IEnumerable;
    }
}
