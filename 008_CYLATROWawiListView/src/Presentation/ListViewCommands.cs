/*
 * Groups the list view's commands as read-only ICommand properties, each created once in the
 * constructor. The export command comes in ready-made, so its rights check and dialogs are
 * configured elsewhere. The others are built here: refresh, select-all, save-layout and
 * refresh-and-select share the list view controller, and the column chooser also gets the message
 * window service. Unselect-all, select-first and select-last take no dependencies.
 */
using CYLATRO.Shared.Patterns.Observable;
using System.Windows.Input;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Contracts.Windows;

namespace CYLATRO.Wawi.ListView.Presentation;

internal sealed class ListViewCommands : ObservableObject, IListViewCommands
{
    public ListViewCommands(
        IListViewController listViewController,
        IExportToCsvCommand exportToCsvCommand,
        IMessageWindowService messageWindowService)
    {
        ExportToCsvCommand = exportToCsvCommand;
        RefreshDataCommand = new RefreshDataCommand(listViewController);
        SelectAllCommand = new SelectAllCommand(listViewController);
        UnSelectAllCommand = new UnSelectAllCommand();
        SelectFirstCommand = new SelectFirstCommand();
        SelectLastCommand = new SelectLastCommand();
        ShowColumnChooserCommand = new ShowColumnChooserCommand(listViewController, messageWindowService);
        SaveCurrentLayoutCommand = new SaveCurrentLayoutCommand(listViewController);
        RefreshDataAndSelectCommand = new RefreshDataAndSelectCommand(listViewController);
    }

    public ICommand ExportToCsvCommand { get; }
    public ICommand RefreshDataCommand { get; }
    public ICommand SelectAllCommand { get; }
    public ICommand UnSelectAllCommand { get; }
    public ICommand SelectFirstCommand { get; }
    public ICommand SelectLastCommand { get; }
    public ICommand ShowColumnChooserCommand { get; }
    public ICommand SaveCurrentLayoutCommand { get; }
    public ICommand RefreshDataAndSelectCommand { get; }
}
