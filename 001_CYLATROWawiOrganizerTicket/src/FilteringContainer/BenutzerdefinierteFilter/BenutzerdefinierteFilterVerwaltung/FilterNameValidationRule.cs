/*
 * Validation rule for the filter view model that reports a required-field error when Name is
 * checked and is null or empty. Every other property passes, and so does a name made only of
 * spaces.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    internal class FilterNameValidationRule : ValidationRuleBase<FilterViewModel>
    {
        public override string ValidateProperty(FilterViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(validationObject.Name))
                && (validationObject.Name is null || validationObject.Name.Equals(string.Empty)))
            {
                return ValidationConstants.RequiredFieldMissing(nameof(validationObject.Name));
            }

            return ValidationConstants.NoError();
        }
    }
}
