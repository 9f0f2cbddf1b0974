using System.Windows.Input;

namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Command with a typed parameter. A parameter of another type counts as default(T).
/// </summary>
public abstract class CommandBase<T> : ICommand
{
    public event EventHandler CanExecuteChanged;

    public virtual bool CanExecute(T parameter) => true;

    public abstract void Execute(T parameter);

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    bool ICommand.CanExecute(object parameter) => CanExecute(Cast(parameter));

    void ICommand.Execute(object parameter) => Execute(Cast(parameter));

    private static T Cast(object parameter) => parameter is T typed ? typed : default;
}
