using CYLATRO.Mvvm.Command;

namespace CYLATRO.Mvvm.ViewModels;

/// <summary>
/// View model of a window of its own: initialized asynchronously once shown, saved through
/// SaveCommand (the window closes when OnSaveAsync agrees) or left through CancelCommand.
/// </summary>
public abstract class ViewModelBase : DeprecatedViewModelBase
{
    protected ViewModelBase()
    {
        SaveCommand = new AsyncCommand(SaveAndCloseAsync);
        CancelCommand = new DelegateCommand(() => CloseRequested?.Invoke(this, false));
    }

    /// <summary>
    /// Asks the window to close; true when the view model was saved.
    /// </summary>
    public event EventHandler<bool> CloseRequested;

    public AsyncCommand SaveCommand { get; }

    public DelegateCommand CancelCommand { get; }

    public Task InitializeAsync(CancellationToken cancellationToken = default) => OnInitializeAsync(cancellationToken);

    /// <summary>
    /// True when the input was accepted and the window may close as saved.
    /// </summary>
    public Task<bool> SaveAsync(CancellationToken cancellationToken = default) => OnSaveAsync(cancellationToken);

    protected virtual Task OnInitializeAsync(CancellationToken cancellationToken) => Task.CompletedTask;

    protected virtual Task<bool> OnSaveAsync(CancellationToken cancellationToken) => Task.FromResult(true);

    private async Task SaveAndCloseAsync(CancellationToken cancellationToken)
    {
        if (await SaveAsync(cancellationToken).ConfigureAwait(true))
        {
            CloseRequested?.Invoke(this, true);
        }
    }
}
