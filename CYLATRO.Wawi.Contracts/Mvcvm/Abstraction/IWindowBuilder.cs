using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Abstraction;

/// <summary>
/// Prepares a window for a view model: the view model comes from the container, InitFunc sets
/// it up before it initializes, ShowModal shows the window until it is saved or cancelled.
/// </summary>
public interface IWindowBuilder<TViewModel>
    where TViewModel : ViewModelBase
{
    IWindowBuilder<TViewModel> InitFunc(Action<TViewModel> init);

    WindowResult<TViewModel> ShowModal();
}
