using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Mvvm.Model;

/// <summary>
/// Base of models shown in the UI: property notification and validation.
/// </summary>
public abstract class ModelBase : ValidateableObjectBase
{
}
