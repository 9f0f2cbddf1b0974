using System.Windows;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Contracts.Mvcvm.Abstraction;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Windows.Contracts.Dialoge;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// Opens the window registered for a view model type: the window class marked
/// <c>IViewFor&lt;TViewModel&gt;</c> in the loaded assemblies, the view model from the container.
/// </summary>
public sealed class WindowService : IWindowService
{
    private readonly IInstanceResolver _instanceResolver;

    public WindowService(IInstanceResolver instanceResolver)
    {
        _instanceResolver = instanceResolver ?? throw new ArgumentNullException(nameof(instanceResolver));
    }

    public IWindowBuilder<TViewModel> Builder<TViewModel>()
        where TViewModel : ViewModelBase
        => new WindowBuilder<TViewModel>(_instanceResolver);

    /// <summary>
    /// The window type that is the view of the view model type, or null.
    /// </summary>
    public static Type FindWindowType(Type viewModelType)
    {
        var marker = typeof(IViewFor<>).MakeGenericType(viewModelType);
        return AppDomain.CurrentDomain.GetAssemblies()
            .Where(assembly => !assembly.IsDynamic)
            .SelectMany(SafeGetTypes)
            .FirstOrDefault(type => !type.IsAbstract && typeof(Window).IsAssignableFrom(type) && marker.IsAssignableFrom(type));
    }

    private static IEnumerable<Type> SafeGetTypes(System.Reflection.Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (System.Reflection.ReflectionTypeLoadException e)
        {
            return e.Types.Where(type => type != null);
        }
    }

    private sealed class WindowBuilder<TViewModel>(IInstanceResolver instanceResolver) : IWindowBuilder<TViewModel>
        where TViewModel : ViewModelBase
    {
        private Action<TViewModel> _init;

        public IWindowBuilder<TViewModel> InitFunc(Action<TViewModel> init)
        {
            _init += init;
            return this;
        }

        public WindowResult<TViewModel> ShowModal() => DialogWindowService.OnUiThread(ShowModalOnUiThread);

        private WindowResult<TViewModel> ShowModalOnUiThread()
        {
            var viewModel = instanceResolver.IsTypeRegistered<TViewModel>()
                ? instanceResolver.GetInstance<TViewModel>()
                : instanceResolver.CreateInstance<TViewModel>();
            _init?.Invoke(viewModel);

            var windowType = FindWindowType(typeof(TViewModel))
                             ?? throw new InvalidOperationException($"No window is the view of {typeof(TViewModel).Name}.");
            var window = (Window)Activator.CreateInstance(windowType)!;
            window.DataContext = viewModel;
            var owner = Application.Current?.MainWindow;
            if (owner != null && !ReferenceEquals(owner, window) && owner.IsVisible)
            {
                window.Owner = owner;
            }

            var saved = false;
            EventHandler<bool> onCloseRequested = (_, success) =>
            {
                saved = success;
                window.DialogResult = success;
            };
            viewModel.CloseRequested += onCloseRequested;
            window.Loaded += async (_, _) => await viewModel.InitializeAsync().ConfigureAwait(true);
            try
            {
                window.ShowDialog();
            }
            finally
            {
                viewModel.CloseRequested -= onCloseRequested;
            }

            return new WindowResult<TViewModel>(saved, viewModel);
        }
    }
}
