/*
 * Synchronous typed command: CommandBase<T> casts the bound parameter to T, using default(T) for
 * other types, and calls these overrides.
 */
namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Command that runs the given action with its typed parameter.
/// </summary>
public class DelegateCommand<T> : CommandBase<T>
{
    private readonly Action<T> _execute;
    private readonly Func<T, bool> _canExecute;

    public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null, bool? useCommandManager = null)
        : base(useCommandManager)
    {
        _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        _canExecute = canExecute;
    }

    /// <summary>
    /// A missing check means enabled; bound controls still re-ask on CommandManager requeries
    /// unless useCommandManager is false.
    /// </summary>
    public override bool CanExecute(T parameter) => _canExecute?.Invoke(parameter) ?? true;

    public override void Execute(T parameter) => _execute(parameter);
}
