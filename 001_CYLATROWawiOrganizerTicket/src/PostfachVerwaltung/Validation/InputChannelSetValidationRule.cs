/*
 * Requires a response channel on a mailbox view model. Validating SelectedResponseChannel while it
 * is null returns a required-field message, and every other case returns no error.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
    internal class InputChannelSetValidationRule : ValidationRuleBase<TicketPostfachViewModel>
    {
        public override string ValidateProperty(TicketPostfachViewModel validationObject, string propertyName)
        {
            // The property name is matched as an exact string, so renaming the property silently
            // turns this check off.
            if (propertyName.Equals("SelectedResponseChannel"))
            {
                if (validationObject.SelectedResponseChannel == null)
                {
                    return ValidationConstants.RequiredFieldMissing(
                        CYLATRO_Wawi_Organizer_Ticket.PostfachAnlegenEditieren_Ausgangspostfach);
                }
            }

            return ValidationConstants.NoError();
        }
    }
}
