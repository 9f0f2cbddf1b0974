// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Input;

namespace DevExpress.Mvvm;

/// <summary>Base of a command with a typed parameter.</summary>
public abstract class CommandBase<T> : ICommand
{
    public event EventHandler CanExecuteChanged;

    public abstract void Execute(T parameter);
    public virtual bool CanExecute(T parameter) => true;
    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

    bool ICommand.CanExecute(object parameter) => CanExecute(parameter is T value ? value : default);
    void ICommand.Execute(object parameter) => Execute(parameter is T value ? value : default);
}
