/*
 * Exposes nine plain ICommand properties covering CSV export, refreshing, selecting all, none,
 * first or last, the column chooser and saving the layout.
 */
using System.Windows.Input;

namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// The commands a list view binds to.
    /// </summary>
    public interface IListViewCommands
    {
        ICommand ExportToCsvCommand { get; }
        ICommand RefreshDataCommand { get; }
        ICommand SelectAllCommand { get; }
        ICommand UnSelectAllCommand { get; }
        ICommand SelectFirstCommand { get; }
        ICommand SelectLastCommand { get; }
        ICommand ShowColumnChooserCommand { get; }
        ICommand SaveCurrentLayoutCommand { get; }
        ICommand RefreshDataAndSelectCommand { get; }
    }
}
