/*
 * Requires a filter to have a name: only a check of the Name property can fail, and a null or
 * empty name yields the required-field message.
 */
using System;
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
    class FilterNameValidationRule : ValidationRuleBase<FilterViewModel>
    {
        public override string ValidateProperty(FilterViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(validationObject.Name)))
            {
                // A name made only of spaces is not empty and passes.
                if (validationObject.Name == null || validationObject.Name.Equals(String.Empty)) return ValidationConstants.RequiredFieldMissing(nameof(validationObject.Name));
            }
            return ValidationConstants.NoError();
        }
    }
}
