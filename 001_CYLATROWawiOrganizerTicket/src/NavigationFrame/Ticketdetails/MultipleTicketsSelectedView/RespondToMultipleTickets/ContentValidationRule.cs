/*
 * Validates the response text of the multiple-ticket reply, marking it as a required field when it
 * is empty.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public class ContentValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
    {
        public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals("ResponseText"))
            {
                // Null or "" gives the missing-field message for "Inhalt"; a whitespace-only text
                // such as " " passes.
                return string.IsNullOrEmpty(validationObject.ResponseText) ? ValidationConstants.RequiredFieldMissing("Inhalt") : ValidationConstants.NoError();
            }
            return ValidationConstants.NoError();
        }
    }
}
