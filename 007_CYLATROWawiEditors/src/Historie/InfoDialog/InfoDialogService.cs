/*
 * Shows a title and a text in a dialog. It resolves a fresh content controller, fills it, wraps it
 * in the dialog controller and hands that to the dialog window service. The window title comes
 * from a fixed resource, and the window starts at 400 by 300 with a minimum of 200 by 100.
 */
using System.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Historie.InfoDialog;

internal class InfoDialogService : IInfoDialogService
{
    private readonly IInstanceResolver _resolver;
    private readonly IDialogWindowService _dialogService;

    public InfoDialogService(IInstanceResolver resolver, IDialogWindowService dialogService)
    {
        _resolver = resolver;
        _dialogService = dialogService;
    }
    public void ShowInfo(string title, string info)
    {
        var controller = _resolver.CreateInstance<InfoDialogController>();
        controller.Init(title, info);
        // The using declaration disposes the dialog controller when ShowInfo returns.
        using var dialog = new InfoDialogDialogController(controller);
        var settings = new WindowSettings()
            .WithTitle(Resources.InfoDialog_Title)
            .WithSize(new Size(400, 300))
            .WithMinSize(new Size(200, 100));
        _dialogService.ShowDialog(dialog, settings);
    }
}
