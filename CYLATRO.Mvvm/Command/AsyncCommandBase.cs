using System.Windows.Input;
using log4net;

namespace CYLATRO.Mvvm.Command;

/// <summary>
/// Command whose work is a task. Unless several runs are allowed, it is disabled while running.
/// A failed run is logged and does not tear down the caller (ICommand.Execute is fire and forget).
/// </summary>
public abstract class AsyncCommandBase<T> : ICommand
{
    private static readonly ILog _logger = LogManager.GetLogger(typeof(AsyncCommandBase<T>));
    private readonly bool _allowMultipleCalls;
    private int _runningCount;

    protected AsyncCommandBase(bool allowMultipleCalls)
    {
        _allowMultipleCalls = allowMultipleCalls;
    }

    public event EventHandler CanExecuteChanged;

    public bool IsExecuting => _runningCount > 0;

    protected virtual bool CanExecute(T parameter) => true;

    public abstract Task ExecuteAsync(T parameter, CancellationToken cancellationToken = default);

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public void OnCanExecuteChanged() => RaiseCanExecuteChanged();

    bool ICommand.CanExecute(object parameter)
    {
        if (!_allowMultipleCalls && IsExecuting)
        {
            return false;
        }

        return CanExecute(parameter is T typed ? typed : default);
    }

    async void ICommand.Execute(object parameter)
    {
        await RunAsync(parameter is T typed ? typed : default).ConfigureAwait(true);
    }

    /// <summary>
    /// Runs the command as the UI does, returning once it is done; exceptions are logged.
    /// </summary>
    public async Task RunAsync(T parameter)
    {
        Interlocked.Increment(ref _runningCount);
        RaiseCanExecuteChanged();
        try
        {
            await ExecuteAsync(parameter).ConfigureAwait(true);
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
        finally
        {
            Interlocked.Decrement(ref _runningCount);
            RaiseCanExecuteChanged();
        }
    }
}
