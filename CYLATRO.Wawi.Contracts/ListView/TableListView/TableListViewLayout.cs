using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;

namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    /// <summary>
    /// A table list layout together with the key it is stored under and the user it belongs to.
    /// </summary>
    public sealed class TableListViewLayout
    {
        public TableListViewLayout(ListViewLayoutKey listViewLayoutKey, GridLayout gridLayout, BenutzerKey benutzerKey)
        {
            ListViewLayoutKey = listViewLayoutKey;
            GridLayout = gridLayout;
            BenutzerKey = benutzerKey;
        }

        public ListViewLayoutKey ListViewLayoutKey { get; }

        public GridLayout GridLayout { get; }

        public BenutzerKey BenutzerKey { get; }
    }
}
