/*
 * Validates an object by running each rule that accepts it over one property, or over every public
 * readable non-indexed property, and joining a property's rule errors into one text.
 * ValidateObject calls ValidateProperty for each property and, in a Full check, also asks the
 * validator of each composite property for a Relaxed check, prefixing the returned property names.
 */
using System.Reflection;

namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// Runs its rules over the public readable properties of an object.
/// </summary>
public class Validator : IValidator
{
    public Validator(params IValidationRule[] rules)
    {
        ValidationRules = new List<IValidationRule>(rules ?? Array.Empty<IValidationRule>());
    }

    public IList<IValidationRule> ValidationRules { get; }

    public void AddValidationRule(IValidationRule rule)
    {
        ArgumentNullException.ThrowIfNull(rule);
        ValidationRules.Add(rule);
    }

    public void ClearValidationRules() => ValidationRules.Clear();

    public string ValidateProperty(object validationObject, string propertyName)
    {
        // A null object or an empty property name yields no error instead of throwing.
        if (validationObject == null || string.IsNullOrEmpty(propertyName))
        {
            return ValidationConstants.NoError();
        }

        var errors = ValidationRules
            .Where(rule => rule.CanValidate(validationObject))
            .Select(rule => rule.ValidateProperty(validationObject, propertyName))
            .Where(error => !ValidationConstants.IsNoError(error))
            .ToList();
        // Several failing rules on one property give a single text, their errors separated by line
        // breaks.
        return errors.Count == 0 ? ValidationConstants.NoError() : string.Join(Environment.NewLine, errors);
    }

    public ValidationResult ValidateObject(object validationObject, ValidationCompleteness completeness = ValidationCompleteness.Full)
    {
        var errors = new List<PropertyError>();
        if (validationObject == null)
        {
            return new ValidationResult(errors);
        }

        foreach (var property in GetProperties(validationObject.GetType()))
        {
            var error = ValidateProperty(validationObject, property.Name);
            if (!ValidationConstants.IsNoError(error))
            {
                errors.Add(new PropertyError(property.Name, error));
                // First stops after the first property with an error, before that property's
                // composite is looked at.
                if (completeness == ValidationCompleteness.First)
                {
                    break;
                }
            }

            // All, AllErrors and Complete equal Full, so they descend too. A property returning
            // the object itself is skipped. Example: an error on Street inside property Address is
            // listed as Address.Street.
            if (completeness == ValidationCompleteness.Full
                && property.GetValue(validationObject) is IValidateable composite
                && !ReferenceEquals(composite, validationObject)
                && composite.Validator != null)
            {
                errors.AddRange(composite.Validator.ValidateObject(composite, ValidationCompleteness.Relaxed).Errors
                    .Select(x => new PropertyError($"{property.Name}.{x.PropertyName}", x.Error)));
            }
        }

        return new ValidationResult(errors);
    }

    /// <summary>
    /// Indexers are left out because reading them through GetValue needs index arguments.
    /// </summary>
    private static IEnumerable<PropertyInfo> GetProperties(Type type) =>
        type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0);
}
