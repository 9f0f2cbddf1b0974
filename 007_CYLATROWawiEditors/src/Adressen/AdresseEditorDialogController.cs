/*
 * Wraps AdresseEditorController in a dialog with a header, confirm and cancel buttons and a fixed
 * window size, and forwards initialization and result calls to it. The confirm command's
 * CanExecute asks the content controller whether the current address is valid, so the button
 * follows validation. AdresseEditorService compares the dialog result with ConfirmCommand to
 * decide whether the edit was accepted.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;
using System.Windows;

namespace CYLATRO.Wawi.Editors.Adressen;

internal sealed class AdresseEditorDialogController : DialogController<AdresseEditorController>, IAdresseEditorDialogController
{
    private readonly AdresseEditorController _dialogContentController;

    public AdresseEditorDialogController(AdresseEditorController dialogContentController)
        : base(dialogContentController)
    {
        _dialogContentController = dialogContentController;

        // These resource texts are defaults; InitDisplayOptions may replace the title and
        // subtitle.
        HeaderInformation.Title = Resources.Address_DialogTitle;
        HeaderInformation.SubTitle = Resources.Address_DialogSubTitle;
        HeaderInformation.DocumentationLink = new Uri(Resources.Address_Dialog_DocumentationLink);

        ConfirmCommand = new DialogCommandViewModel(
            content: Wawi.Contracts.Properties.Resources.CommonButton_Uebernehmen,
            command: new ConfirmAdresseCommand(_dialogContentController.IsCurrentAdresseValid),
            isDefault: false,
            returnsConfirmation: true);

        CancelCommand = DialogCommandViewModel.CancelCommand(null);

        DialogCommands.AddRange([ConfirmCommand, CancelCommand]);
    }

    public IDialogCommandViewModel ConfirmCommand { get; }
    public IDialogCommandViewModel CancelCommand { get; }


    /// <summary>
    /// Created anew on each read, with a fixed size of 450 by 650.
    /// </summary>
    public WindowSettings DefaultWindowSettings =>
        new WindowSettings()
            .WithFixedSize(new Size(450, 650));

    public void InitAdresse(ITypisierteAdresse adresse)
    {
        _dialogContentController.InitAdresse(adresse);
    }

    public void InitKundeKey(KundeKey kundeKey)
    {
        _dialogContentController.InitKundeKey(kundeKey);
    }

    public void InitDisplayOptions(AdresseEditorOptions options)
    {
        // Null or empty option texts keep the resource titles; the content controller receives the
        // options either way.
        if (!string.IsNullOrEmpty(options.DialogTitle))
            HeaderInformation.Title = options.DialogTitle;

        if (!string.IsNullOrEmpty(options.DialogSubTitle))
            HeaderInformation.SubTitle = options.DialogSubTitle;

        _dialogContentController.InitDisplayOptions(options);
    }

    public ITypisierteAdresse GetCurrentAdresse()
    {
        return _dialogContentController.GetCurrentAdresse();
    }
}
