/*
 * Wraps the VAT-check content controller in a fixed-size 600×450 dialog with its header hidden and
 * a close command as its only dialog command. Callers call Initialize with the address and
 * customer key before the check runs. Afterwards they read GetStatus and GetResultMessage, which
 * both read the content controller's check view model and so reflect the last check made in the
 * dialog.
 */
using System.Collections.Generic;
using System.Windows;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.Controller;

internal sealed class UstIdPruefungDialogController : DialogController<UstIdPruefungController>, IUstIdPruefungDialogController
{
    private readonly UstIdPruefungController _dialogContentController;

    public UstIdPruefungDialogController(UstIdPruefungController dialogContentController) : base(dialogContentController)
    {
        _dialogContentController = dialogContentController;
        HeaderInformation.IsVisible = false;
        CloseCommand = new DialogCommandViewModel("Schließen", null, false, true);
        DialogCommands.AddRange(new[]
        {
            CloseCommand
        });
    }
    
    public IDialogCommandViewModel CloseCommand { get; }

    public WindowSettings DefaultWindowSettings => new WindowSettings().WithFixedSize(new Size(600, 450));

    public string GetResultMessage()
    {
        return _dialogContentController.ViewModel.UstidPruefungViewModel.Message;
    }

    public void Initialize(IUstidPruefungAdressDataViewModel adresse, KundeKey kundeKey)
    {
        // Only the numeric kKunde from the key is passed on.
        _dialogContentController.Initialize(adresse, kundeKey.kKunde);
    }

    public UstidPruefungStatus GetStatus()
    {
        return _dialogContentController.ViewModel.UstidPruefungViewModel.Status;
    }
}
