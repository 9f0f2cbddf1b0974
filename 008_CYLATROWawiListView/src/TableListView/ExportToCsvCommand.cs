/*
 * Exports a table list to a CSV file, and is enabled only for users holding the table-list right.
 * Execute hands the control's ExportToCsv method and display name to an ExportToCsv helper built
 * from the save-dialog and message-window services, and runs it on the UI thread.
 */
using DevExpress.Xpf.Printing;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.ListView.Shared;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.Windows;

namespace CYLATRO.Wawi.ListView.TableListView;

/// <summary>
/// Exports a table view Grid to csv
/// </summary>
internal sealed class ExportToCsvCommand: CommandBase<TableListViewControl>
{
    private readonly IUserAccountService _userAccountService;
    /// <summary>
    /// Created in the constructor from the injected dialog services rather than resolved itself.
    /// </summary>
    private readonly ExportToCsv _exportToCsv;

    public ExportToCsvCommand(IMessageWindowService messageWindowService, IFileSaveDialogService fileSaveDialogService,
        IUserAccountService userAccountService)
    {
        _exportToCsv = new ExportToCsv(fileSaveDialogService, messageWindowService);
        _userAccountService = userAccountService;
    }

    public override void Execute(TableListViewControl tableListViewControl)
    {
        // The export works on the control and the dialog services, so it runs through
        // ExecuteAction.OnUIThread.
        ExecuteAction.OnUIThread(() =>
        {
            _exportToCsv.ExportToCsvFile(tableListViewControl.ExportToCsv, tableListViewControl.ExportTableDisplayName);
        });
    }

    /// <summary>
    /// Only the Tabellenlisten right is checked here; the current selection plays no part.
    /// </summary>
    public override bool CanExecute(TableListViewControl parameter)
    {
        return _userAccountService.AuthorizeCurrentUser(BenutzerRecht.Tabellenlisten);
    }
}
