namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Async command built from a function; disabled while it runs or while the check fails.
/// </summary>
public class AsyncCommand : AsyncCommandBase<object>
{
    private readonly Func<CancellationToken, Task> _execute;
    private readonly Func<bool> _canExecute;

    public AsyncCommand(Func<CancellationToken, Task> execute, Func<bool> canExecute = null)
        : base(false)
    {
        _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        _canExecute = canExecute;
    }

    public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        : this(_ => execute(), canExecute)
    {
    }

    protected override bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;

    public override Task ExecuteAsync(object parameter, CancellationToken cancellationToken = default)
        => _execute(cancellationToken);
}
