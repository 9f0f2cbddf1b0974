namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// Rule for objects of type T; other objects pass unchecked.
/// </summary>
public abstract class ValidationRuleBase<T> : IValidationRule
{
    public virtual bool CanValidate(object validationObject) => validationObject is T;

    public abstract string ValidateProperty(T validationObject, string propertyName);

    string IValidationRule.ValidateProperty(object validationObject, string propertyName)
    {
        return validationObject is T typed
            ? ValidateProperty(typed, propertyName)
            : ValidationConstants.NoError();
    }
}
