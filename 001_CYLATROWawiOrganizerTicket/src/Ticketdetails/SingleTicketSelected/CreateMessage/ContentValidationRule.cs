/*
 * Checks a message view model: for the HtmlContent property it returns a resource error text when
 * the content is null or empty, and in every other case ValidationConstants.NoError().
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public class ContentValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            return propertyName switch
            {
                "HtmlContent" when string.IsNullOrEmpty(validationObject.HtmlContent) => Properties.Resources.NachrichtVersenden_Validation_InhaltLeer,
                _ => ValidationConstants.NoError()
            };
        }
    }
}
