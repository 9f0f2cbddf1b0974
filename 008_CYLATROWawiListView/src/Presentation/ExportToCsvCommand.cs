using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Shared;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Shared.Extensions;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation;

/// <summary>
/// Exports the grid behind the passed view to CSV. The command is only available to users who hold
/// the export right.
/// </summary>
internal sealed class ExportToCsvCommand : CommandBase<GridDataViewBase>, IExportToCsvCommand
{
    private readonly IUserAccountService _userAccountService;
    private readonly ExportToCsv _exportToCsv;
    private readonly Func<string> _getDisplayNameFunc;

    public ExportToCsvCommand(
        IMessageWindowService messageWindowService,
        IFileSaveDialogService fileSaveDialogService,
        IUserAccountService userAccountService,
        IListLayoutModel model,
        Func<string> getDisplayNameFunc)
    {
        messageWindowService.ArgumentNotNull(nameof(messageWindowService));
        fileSaveDialogService.ArgumentNotNull(nameof(fileSaveDialogService));
        userAccountService.ArgumentNotNull(nameof(userAccountService));
        model.ArgumentNotNull(nameof(model));
        getDisplayNameFunc.ArgumentNotNull(nameof(getDisplayNameFunc));

        _getDisplayNameFunc = getDisplayNameFunc;
        _userAccountService = userAccountService;
        _exportToCsv = new ExportToCsv(fileSaveDialogService, messageWindowService);
    }

    public override void Execute(GridDataViewBase gridView)
    {
        // The grid view writes its rows with the columns it shows; the file name starts with the
        // list's display name.
        ExecuteAction.OnUIThread(() => _exportToCsv.ExportToCsvFile(gridView.ExportToCsv, _getDisplayNameFunc()));
    }

    /// <summary>
    /// Re-checked on every CanExecute query, so a change of rights takes effect without rebuilding
    /// the command.
    /// </summary>
    public override bool CanExecute(GridDataViewBase parameter) =>
        _userAccountService.AuthorizeCurrentUser(BenutzerRecht.ExportDaten);
}
