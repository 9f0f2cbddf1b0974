/*
 * Typed counterpart of AsyncCommand. It stores the work and the optional check as delegates that
 * AsyncCommandBase calls through ICommand, and a parameter of another type arrives as default(T).
 */
namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Async command with a typed parameter.
/// </summary>
public class AsyncCommand<T> : AsyncCommandBase<T>
{
    private readonly Func<T, CancellationToken, Task> _execute;
    private readonly Func<T, bool> _canExecute;

    public AsyncCommand(Func<T, CancellationToken, Task> execute, Func<T, bool> canExecute = null)
        : base(false)
    {
        _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        _canExecute = canExecute;
    }

    /// <summary>
    /// Adapts a function that takes no token; the token passed to ExecuteAsync is then ignored.
    /// </summary>
    public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
        : this((p, _) => execute(p), canExecute)
    {
    }

    /// <summary>
    /// Without a check the command is enabled, except while a run is in progress.
    /// </summary>
    protected override bool CanExecute(T parameter) => _canExecute?.Invoke(parameter) ?? true;

    public override Task ExecuteAsync(T parameter, CancellationToken cancellationToken = default)
        => _execute(parameter, cancellationToken);
}
