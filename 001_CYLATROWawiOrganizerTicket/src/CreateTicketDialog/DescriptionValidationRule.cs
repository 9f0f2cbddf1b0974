/*
 * Validates the ticket dialog's Content property and returns a localized error message when the
 * description is null, empty or only whitespace.
 */
using CYLATRO.Mvvm;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    internal sealed class DescriptionValidationRule : ValidationRuleBase<CreateTicketViewModel>
    {
        public override string ValidateProperty(CreateTicketViewModel validationObject, string propertyName)
        {
            // Any other property name passes straight through, so this rule reacts only to
            // Content.
            if (nameof(CreateTicketViewModel.Content) == propertyName &&
                string.IsNullOrWhiteSpace(validationObject.Content))
            {
                return Resources.TicketErstellenDialog_Fehlermeldung_Wenn_Beschreibung_Leer;
            }
            return ValidationConstants.NoError();
        }
    }
}
