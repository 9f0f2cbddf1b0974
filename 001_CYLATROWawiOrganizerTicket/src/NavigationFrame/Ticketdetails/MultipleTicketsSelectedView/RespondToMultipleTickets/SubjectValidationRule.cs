/*
 * Flags a missing response subject; only ResponseSubject is checked, and every other property name
 * yields no error.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public class SubjectValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
    {
        public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(RespondToMultipleTicketsViewModel.ResponseSubject)))
            {
                // string.IsNullOrEmpty treats null and the empty string as missing, while a
                // subject made only of spaces passes.
                return string.IsNullOrEmpty(validationObject.ResponseSubject)
                    ? ValidationConstants.RequiredFieldMissing("Betreff")
                    : ValidationConstants.NoError();
            }
            else
            {
                return ValidationConstants.NoError();
            }
        }
    }
}
