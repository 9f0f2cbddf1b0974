using System.Windows.Input;

namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Base of the program's commands: subclasses implement Execute and may restrict CanExecute.
/// </summary>
public abstract class CommandBase : ICommand
{
    private readonly bool _useCommandManager;
    private EventHandler _canExecuteChanged;

    /// <param name="useCommandManager">Unless false, bound controls also ask CanExecute again
    /// whenever WPF re-evaluates its commands (CommandManager.RequerySuggested).</param>
    protected CommandBase(bool? useCommandManager = null)
    {
        _useCommandManager = useCommandManager ?? true;
    }

    public event EventHandler CanExecuteChanged
    {
        add
        {
            _canExecuteChanged += value;
            if (_useCommandManager)
            {
                CommandManager.RequerySuggested += value;
            }
        }
        remove
        {
            _canExecuteChanged -= value;
            if (_useCommandManager)
            {
                CommandManager.RequerySuggested -= value;
            }
        }
    }

    public virtual bool CanExecute(object parameter) => true;

    public abstract void Execute(object parameter);

    /// <summary>
    /// Tells bound controls to ask CanExecute again.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
        _canExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
