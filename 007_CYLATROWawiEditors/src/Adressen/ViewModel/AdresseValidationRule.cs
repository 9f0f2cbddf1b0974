/*
 * Validates an address view model one property at a time. Company or name must be present, and the
 * GLN may have at most 13 characters. A validatable location is checked with its own validator.
 * Other property names and valid values return the no-error result.
 */
using CYLATRO.Mvvm.Validation;

#nullable enable

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

internal sealed class AdresseValidationRule : ValidationRuleBase<AdresseViewModel>
{
    private const int GlnMaxLength = 13;
    
    public override string ValidateProperty(AdresseViewModel validationObject, string propertyName)
    {
        switch (propertyName)
        {
            case nameof(AdresseViewModel.Firma):
            case nameof(AdresseViewModel.Name):
                // Firma and Name are checked together. For example, Firma "" with Name "Muster"
                // passes, while both blank fails for either property.
                if (string.IsNullOrWhiteSpace(validationObject.Firma) && string.IsNullOrWhiteSpace(validationObject.Name))
                {
                    return "Eingabe ist erforderlich";
                }
                break;
            case nameof(AdresseViewModel.Gln):
                if (!string.IsNullOrEmpty(validationObject.Gln) && validationObject.Gln.Length > GlnMaxLength)
                {
                    return "Die GLN darf maximal 13 Zeichen lang sein";
                }
                break;
            case nameof(AdresseViewModel.Location):
                // A null location, or one that does not implement IValidateable, passes this
                // check.
                if (validationObject.Location is IValidateable validateable)
                {
                    var validationResult = validateable.Validator.ValidateObject(validateable); // default completness
                    if (validationResult.ValidationState != ValidationState.Successful)
                    {
                        return validationResult.GetErrorSummary();
                    }
                }
                break;
        }
        return ValidationConstants.NoError();
    }
}
