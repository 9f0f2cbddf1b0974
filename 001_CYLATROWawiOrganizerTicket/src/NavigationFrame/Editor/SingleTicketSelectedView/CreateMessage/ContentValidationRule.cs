/*
 * Validates a CreateMessageViewModel one property at a time: only MessageContent is checked, and
 * null or empty text yields a localized error message.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    /// <inheritdoc />
    public class ContentValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        /// <inheritdoc />
        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            if ((propertyName == "MessageContent") && (string.IsNullOrEmpty(validationObject.MessageContent)))
                return CYLATRO_Wawi_Organizer_Ticket.NachrichtVersenden_Validation_InhaltLeer;

            // Any other property name passes, and so does any non-empty content, including
            // whitespace-only text.
            return ValidationConstants.NoError();
        }
    }
}
