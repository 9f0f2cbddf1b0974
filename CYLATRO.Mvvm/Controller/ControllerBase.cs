namespace CYLATRO.Mvvm.Controller;

/// <summary>
/// Base of controllers without a view of their own.
/// </summary>
public abstract class ControllerBase : IController
{
    private bool _disposed;

    public bool IsDisposed => _disposed;

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}
