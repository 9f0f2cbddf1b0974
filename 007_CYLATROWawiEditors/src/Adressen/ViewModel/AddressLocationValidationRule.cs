/*
 * Validates AddressLocationViewModel per property: Street, City and Country are required, while
 * ZipCode, State and every other property always pass.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

public class AddressLocationValidationRule : ValidationRuleBase<AddressLocationViewModel>
{
    public override string ValidateProperty(AddressLocationViewModel validationObject, string propertyName)
    {
        switch (propertyName)
        {
            case nameof(validationObject.Street):
                // Text made only of spaces counts as missing, just like null or empty text.
                if (string.IsNullOrWhiteSpace(validationObject.Street))
                    return "Eingabe ist erforderlich";
                break;

            case nameof(validationObject.City):
                if (string.IsNullOrWhiteSpace(validationObject.City))
                    return "Eingabe ist erforderlich";
                break;

            case nameof(validationObject.Country):
                if (validationObject.Country == null)
                    return "Eingabe ist erforderlich";
                break;
        }

        // Reached for valid values and for every property not named above.
        return ValidationConstants.NoError();
    }
}
