namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// Checks the properties of one kind of object.
/// </summary>
public interface IValidationRule
{
    bool CanValidate(object validationObject);

    /// <summary>
    /// The error text for the property, or <see cref="ValidationConstants.NoError"/>.
    /// </summary>
    string ValidateProperty(object validationObject, string propertyName);
}
