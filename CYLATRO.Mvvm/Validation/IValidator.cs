namespace CYLATRO.Mvvm.Validation;

public interface IValidator
{
    IList<IValidationRule> ValidationRules { get; }

    void AddValidationRule(IValidationRule rule);

    void ClearValidationRules();

    /// <summary>
    /// The joined errors of all rules for the property, or <see cref="ValidationConstants.NoError"/>.
    /// </summary>
    string ValidateProperty(object validationObject, string propertyName);

    ValidationResult ValidateObject(object validationObject, ValidationCompleteness completeness = ValidationCompleteness.Full);
}
