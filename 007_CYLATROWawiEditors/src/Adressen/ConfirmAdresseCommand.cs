/*
 * Gates the address dialog's confirm button on the supplied validity check.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Editors.Adressen;

internal sealed class ConfirmAdresseCommand : CommandBase
{
    private readonly Func<bool> _isCurrentAdresseValid;

    public ConfirmAdresseCommand(Func<bool> isCurrentAdresseValid) : base()
    {
        _isCurrentAdresseValid = isCurrentAdresseValid;
    }

    /// <summary>
    /// The validity delegate is evaluated on every query, so the result follows the current address
    /// state.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
        return base.CanExecute(parameter) &&
               _isCurrentAdresseValid();
    }

    public override void Execute(object parameter)
    {
    }
}
