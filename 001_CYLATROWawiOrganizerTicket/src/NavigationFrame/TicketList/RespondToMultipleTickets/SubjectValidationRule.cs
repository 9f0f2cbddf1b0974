/*
 * Requires a subject. When ResponseSubject is validated and is null or empty, the rule returns the
 * required-field message labelled "Betreff". Other properties get no error, and a subject of only
 * spaces passes.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class SubjectValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
    {
        public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(RespondToMultipleTicketsViewModel.ResponseSubject)))
            {
                if (string.IsNullOrEmpty(validationObject.ResponseSubject))
                {
                    return ValidationConstants.RequiredFieldMissing("Betreff");
                }
            }
            return ValidationConstants.NoError();
        }
    }
}
