using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Contracts.Mvcvm.Abstraction;

namespace CYLATRO.Wawi.Windows.Contracts.Dialoge;

/// <summary>
/// Opens the window registered for a view model type (its IViewFor view).
/// </summary>
public interface IWindowService
{
    IWindowBuilder<TViewModel> Builder<TViewModel>()
        where TViewModel : ViewModelBase;
}
