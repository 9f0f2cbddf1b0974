/*
 * Groups six ICommand instances so a table view can bind its context menu, column chooser and
 * removal actions through one object.
 */
using System.Windows.Input;

namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    /// <summary>
    /// The commands a table list binds to (context menu, column chooser, removal).
    /// </summary>
    public sealed class TableListViewCommands
    {
        /// <summary>
        /// Each argument is stored unchanged; none is checked for null, so a command passed as null
        /// stays null.
        /// </summary>
        public TableListViewCommands(ICommand exportCsvCommand, ICommand copySelectedRowsCommand,
            ICommand copyCellValueCommand, ICommand saveCurrentLayoutCommand, ICommand showColumnChooserCommand,
            ICommand removeSelectedItemsCommand)
        {
            // The parameter exportCsvCommand is stored in ExportToCsvCommand; the names differ,
            // but the position matches.
            ExportToCsvCommand = exportCsvCommand;
            CopySelectedRowsCommand = copySelectedRowsCommand;
            CopyCellValueCommand = copyCellValueCommand;
            SaveCurrentLayoutCommand = saveCurrentLayoutCommand;
            ShowColumnChooserCommand = showColumnChooserCommand;
            RemoveSelectedItemsCommand = removeSelectedItemsCommand;
        }

        public ICommand ExportToCsvCommand { get; }
        public ICommand CopySelectedRowsCommand { get; }
        public ICommand CopyCellValueCommand { get; }
        public ICommand SaveCurrentLayoutCommand { get; }
        public ICommand ShowColumnChooserCommand { get; }
        public ICommand RemoveSelectedItemsCommand { get; }
    }
}
