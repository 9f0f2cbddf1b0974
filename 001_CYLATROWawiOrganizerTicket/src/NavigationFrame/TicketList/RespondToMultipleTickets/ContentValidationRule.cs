/*
 * Requires a reply text. When ResponseText is validated and is null or empty, the rule returns the
 * required-field message labelled "Inhalt". Other properties get no error, and a text of only
 * spaces passes because the check uses IsNullOrEmpty.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class ContentValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
    {
        public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(RespondToMultipleTicketsViewModel.ResponseText)))
            {
                if (string.IsNullOrEmpty(validationObject.ResponseText))
                {
                    return ValidationConstants.RequiredFieldMissing("Inhalt");
                }
            }
            return ValidationConstants.NoError();
        }
    }
}
