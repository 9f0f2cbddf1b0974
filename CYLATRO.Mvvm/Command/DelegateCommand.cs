namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Command that runs the given action; enabled while the optional check returns true.
/// </summary>
public class DelegateCommand : CommandBase
{
    private readonly Action _execute;
    private readonly Func<bool> _canExecute;

    public DelegateCommand(Action execute, Func<bool> canExecute = null, bool? useCommandManager = null)
        : base(useCommandManager)
    {
        _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        _canExecute = canExecute;
    }

    public override bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;

    public override void Execute(object parameter) => _execute();
}
