/*
 * Reports a missing required field when a mailbox view model has no encryption provider selected.
 * Every other property name yields no error.
 */
using CYLATRO.Mvvm.Validation;
using Resources = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
    internal class CryptographyValidationRule : ValidationRuleBase<TicketPostfachViewModel>
    {
        public override string ValidateProperty(TicketPostfachViewModel validationObject, string propertyName)
        {
            // The property name is matched exactly and case-sensitively, so a renamed property
            // would no longer be checked.
            if (propertyName.Equals("SelectedCryptographyProvider"))
            {
                if (validationObject.SelectedCryptographyProvider == null)
                {
                    return ValidationConstants.RequiredFieldMissing(Resources.PostfachAnlegenEditieren_Verschluesselung);
                }
            }

            return ValidationConstants.NoError();
        }
    }
}
