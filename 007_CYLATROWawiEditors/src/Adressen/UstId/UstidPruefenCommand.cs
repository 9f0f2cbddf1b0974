/*
 * Command bound to starting a VAT check. It can execute only while no check is running, and
 * executing it awaits the controller's check.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

namespace CYLATRO.Wawi.Editors.Adressen.UstId;

public class UstidPruefenCommand : CommandBase
{
    private readonly IUstIdPruefungController _controller;

    public UstidPruefenCommand(IUstIdPruefungController controller) : base()
    {
        _controller = controller;
    }

    public override bool CanExecute(object parameter)
    {
        return !_controller.UstidPruefungViewModel.IsBusy;
    }

    public override async void Execute(object parameter)
    {
        await _controller.UstidPruefen();
    }
}
