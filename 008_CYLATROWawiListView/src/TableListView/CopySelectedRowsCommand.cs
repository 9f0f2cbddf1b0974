using System.Windows;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Clipboard;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.WPF.Clipboard;

namespace CYLATRO.Wawi.ListView.TableListView;

internal sealed class CopySelectedRowsCommand : CommandBase<TableListViewControl>
{
    private readonly IUserAccountService _userAccountService;
    private readonly ISafeClipboardWriter _safeClipboard;

    public CopySelectedRowsCommand(IUserAccountService userAccountService, IClipboardService clipboardService)
    {
        _userAccountService = userAccountService;
        _safeClipboard = new SafeClipboardWriter(clipboardService);
    }

    /// <summary>
    /// Determines if command can be executed
    /// </summary>
    /// <param name="parameter">Parameter</param>
    /// <returns>true if exactly one row is selected or the current user may use table lists.</returns>
    public override bool CanExecute(TableListViewControl parameter)
    {
        // Without a selection collection the command is disabled.
        if (parameter.SelectedItems == null)
        {
            return false;
        }

        // Copying a single row needs no right; copying two or more, or zero, needs the
        // Tabellenlisten right.
        return parameter.SelectedItems.Count == 1 || _userAccountService.AuthorizeCurrentUser(BenutzerRecht.Tabellenlisten);
    }

    /// <summary>
    /// Copies Contents of the selected rows to the clipboard as tab separated.
    /// </summary>
    public override void Execute(TableListViewControl parameter)
    {
        var content = parameter.ExtractContentFromSelectedCells();

        // Null content is written as an empty string, so the clipboard still receives text.
        _safeClipboard.SetData(DataFormats.Text, content ?? string.Empty);
    }
}
