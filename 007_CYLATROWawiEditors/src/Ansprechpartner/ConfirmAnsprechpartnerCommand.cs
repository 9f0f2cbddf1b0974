/*
 * Confirm command for the contact dialog that does nothing when executed. It only gates the
 * confirm button through the supplied validity check.
 */
using System;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Editors.Ansprechpartner;

internal sealed class ConfirmAnsprechpartnerCommand : CommandBase
{
    private readonly Func<bool> _isAnsprechpartnerValid;

    public ConfirmAnsprechpartnerCommand(Func<bool> isAnsprechpartnerValid)
    {
        _isAnsprechpartnerValid = isAnsprechpartnerValid;
    }

    public override bool CanExecute(object parameter)
    {
        return base.CanExecute(parameter) && _isAnsprechpartnerValid.Invoke();
    }

    public override void Execute(object parameter)
    {
    }
}
