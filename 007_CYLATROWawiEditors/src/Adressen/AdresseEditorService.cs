/*
 * Opens the address editor as a dialog and reports the outcome. Each call resolves a fresh dialog
 * controller, initializes it with the address, customer key and options, shows it, and disposes it
 * when Edit ends.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Adressen;

internal class AdresseEditorService : IAdresseEditorService
{
    private readonly IDialogWindowService _dialogService;
    private readonly IInstanceResolver _resolver;

    public AdresseEditorService(IDialogWindowService dialogService, IInstanceResolver resolver)
    {
        _dialogService = dialogService;
        _resolver = resolver;
    }

    public AdresseEditorResult Edit(KundeKey kundeKey, ITypisierteAdresse adresse, AdresseEditorOptions options)
    {
        using var dialogController = _resolver.GetInstance<IAdresseEditorDialogController>();

        dialogController.InitAdresse(adresse);
        dialogController.InitKundeKey(kundeKey);
        dialogController.InitDisplayOptions(options);

        var windowSettings = dialogController.DefaultWindowSettings.WithTitle(options.WindowTitle);

        var dialogResult = _dialogService.ShowDialog(dialogController, windowSettings);

        // Only the confirm command counts as acceptance. Any other result, such as cancel, yields
        // false and a null new address; the original address is returned in both cases.
        if (dialogResult == dialogController.ConfirmCommand)
        {
            // Read before the using scope disposes the controller.
            var neueAdresse = dialogController.GetCurrentAdresse();
            return new AdresseEditorResult(true, adresse, neueAdresse);
        }

        return new AdresseEditorResult(false, adresse, null);
    }
}
