using System.Windows.Threading;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Shared;
using CYLATRO.Mvvm.Controller;
using LightInject;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller;

/// <summary>
/// Base of the content controllers. Initialize runs OnInitialize once, InitializeAsync also
/// OnInitializeAsync; Close runs OnClosing and closes the child controllers; Dispose closes first
/// and disposes the children. The container fills ControllerBuilder.
/// </summary>
public abstract class WawiContentControllerBase : IContentController, ICloseAware, IDeactivateAware
{
    private readonly List<IController> _childControllers = new();
    private bool _initializeCalled;
    private Task _initializeAsyncTask;
    private bool _closed;
    private bool _disposed;

    private IControllerBuilder _controllerBuilder;

    /// <summary>Filled by the container after construction; constructors that build children get it from the program's resolver.</summary>
    [Inject]
    public IControllerBuilder ControllerBuilder
    {
        get => _controllerBuilder ??= new InstanceResolver().GetInstance<IControllerBuilder>();
        set => _controllerBuilder = value;
    }

    public bool IsInitialized { get; private set; }

    public bool IsClosed => _closed;

    public bool IsDisposed => _disposed;

    private readonly Thread _creatingThread = Thread.CurrentThread;

    /// <summary>
    /// The dispatcher of the thread the controller was created on (the UI thread in the program),
    /// looked up on use, so creating a controller needs no WPF dispatcher (e.g. headless tests).
    /// </summary>
    protected Dispatcher Dispatcher => Dispatcher.FromThread(_creatingThread);

    public event EventHandler Closed;

    public void Initialize()
    {
        if (_initializeCalled)
        {
            return;
        }

        _initializeCalled = true;
        OnInitialize();
        IsInitialized = true;
    }

    /// <summary>
    /// Runs Initialize (if not yet) and OnInitializeAsync once; later calls await the same run.
    /// </summary>
    public Task InitializeAsync()
    {
        return _initializeAsyncTask ??= RunInitializeAsync();
    }

    public void Close()
    {
        if (_closed)
        {
            return;
        }

        _closed = true;
        OnClosing();
        foreach (var child in _childControllers.OfType<IContentController>())
        {
            child.Close();
        }

        Closed?.Invoke(this, EventArgs.Empty);
    }

    public virtual void OnDeactivate()
    {
    }

    /// <summary>
    /// Asks whether the controller may close; by default it may, at once.
    /// </summary>
    public virtual void ConfirmClosing(object callSource, Action<bool> continuationCall)
    {
        continuationCall?.Invoke(true);
    }

    public virtual void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        Close();
        _disposed = true;
        Dispose(true);
        foreach (var child in _childControllers)
        {
            child.Dispose();
        }

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Children are closed and disposed together with this controller.
    /// </summary>
    protected void AddChildControllers(params IController[] controllers)
    {
        foreach (var controller in controllers.Where(c => c != null && !_childControllers.Contains(c)))
        {
            _childControllers.Add(controller);
        }
    }

    protected IReadOnlyList<IController> ChildControllers => _childControllers;

    protected virtual void OnInitialize()
    {
    }

    protected virtual Task OnInitializeAsync() => Task.CompletedTask;

    protected virtual void OnClosing()
    {
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    private async Task RunInitializeAsync()
    {
        Initialize();
        await OnInitializeAsync().ConfigureAwait(true);
    }
}
