using System.ComponentModel;
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Mvvm.ViewModel;

/// <summary>
/// A view model of the older, validator-carrying kind.
/// </summary>
public interface IDeprecatedViewModel : INotifyPropertyChanged, IValidateable
{
}
