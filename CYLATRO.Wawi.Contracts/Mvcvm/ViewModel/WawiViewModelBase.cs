using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

/// <summary>
/// Base of the program's view models (property notification and validation).
/// </summary>
public abstract class WawiViewModelBase : DeprecatedViewModelBase
{
}
