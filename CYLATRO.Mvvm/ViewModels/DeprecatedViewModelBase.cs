using CYLATRO.Mvvm.Validation;
using CYLATRO.Mvvm.ViewModel;

namespace CYLATRO.Mvvm.ViewModels;

/// <summary>
/// Base of the view models: property notification (SetField, RaisePropertyChanged) and
/// validation through the Validator.
/// </summary>
public abstract class DeprecatedViewModelBase : ValidateableObjectBase, IDeprecatedViewModel
{
}
