namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// An object that carries the validator for its properties.
/// </summary>
public interface IValidateable
{
    IValidator Validator { get; }

    string ValidateProperty(string propertyName);
}
