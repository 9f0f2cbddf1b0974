// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Input;

namespace DevExpress.Mvvm;

/// <summary>A command that runs the given asynchronous method; it is disabled while it runs.</summary>
public class AsyncCommand<T> : ICommand
{
    private readonly Func<T, Task> _execute;
    private readonly Func<T, bool> _canExecute;

    public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    private bool IsExecuting { get; set; }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(T parameter) => !IsExecuting && (_canExecute?.Invoke(parameter) ?? true);

    public async Task ExecuteAsync(T parameter)
    {
        IsExecuting = true;
        RaiseCanExecuteChanged();
        try
        {
            await (_execute?.Invoke(parameter) ?? Task.CompletedTask);
        }
        finally
        {
            IsExecuting = false;
            RaiseCanExecuteChanged();
        }
    }

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

    bool ICommand.CanExecute(object parameter) => CanExecute(parameter is T value ? value : default);
    async void ICommand.Execute(object parameter) => await ExecuteAsync(parameter is T value ? value : default);
}
