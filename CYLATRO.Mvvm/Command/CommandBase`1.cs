using System.Windows.Input;

namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Command with a typed parameter. A parameter of another type counts as default(T).
/// </summary>
public abstract class CommandBase<T> : ICommand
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

    public virtual bool CanExecute(T parameter) => true;

    public abstract void Execute(T parameter);

    public void RaiseCanExecuteChanged()
    {
        _canExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    bool ICommand.CanExecute(object parameter) => CanExecute(Cast(parameter));

    void ICommand.Execute(object parameter) => Execute(Cast(parameter));

    private static T Cast(object parameter) => parameter is T typed ? typed : default;
}
