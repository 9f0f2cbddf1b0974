using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller;

/// <summary>
/// Content controller with its typed view model.
/// </summary>
public abstract class WawiContentControllerBase<T> : WawiContentControllerBase, IContentController<T>
    where T : class
{
    private T _viewModel;

    public T ViewModel
    {
        get => _viewModel;
        protected set
        {
            if (!ReferenceEquals(_viewModel, value))
            {
                var old = _viewModel;
                _viewModel = value;
                ViewModelChanged?.Invoke(this, old);
            }
        }
    }

    /// <summary>
    /// Raised with the previous view model when ViewModel is replaced.
    /// </summary>
    public event EventHandler<T> ViewModelChanged;
}
