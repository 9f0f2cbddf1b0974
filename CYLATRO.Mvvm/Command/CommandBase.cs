using System.Windows.Input;

namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Base of the program's commands: subclasses implement Execute and may restrict CanExecute.
/// </summary>
public abstract class CommandBase : ICommand
{
    public event EventHandler CanExecuteChanged;

    public virtual bool CanExecute(object parameter) => true;

    public abstract void Execute(object parameter);

    /// <summary>
    /// Tells bound controls to ask CanExecute again.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
