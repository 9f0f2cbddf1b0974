/*
 * Checks the selected recipient: it must be set, and its address must contain no space and no
 * semicolon. Every other property passes.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System.Globalization;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public class RecipientValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        public override string ValidateProperty(
            CreateMessageViewModel validationObject,
            string propertyName)
        {
            // Both values are worked out before the property check, but only the first decides
            // whether the rule applies.
            var isAnEmfaengerProperty = propertyName.Equals(nameof(validationObject.SelectedResponseChannel));
            var isEmfaengerNull = validationObject.SelectedResponseChannel == null;

            if (!isAnEmfaengerProperty)
            {
                return ValidationConstants.NoError();
            }

            if (isEmfaengerNull)
            {
                return Resources.NachrichtVersenden_Validation_KeinEmpfaenger;
            }

            // Casts to ResponseChannelViewModel, so the selection must be of that type. A receiver
            // that is null or empty passes this rule.
            if (!string.IsNullOrEmpty(((ResponseChannelViewModel)validationObject.SelectedResponseChannel).Receiver))
            {
                var receiver = ((ResponseChannelViewModel)validationObject.SelectedResponseChannel).Receiver;

                var containsSemicolon = receiver.Contains(";");
                var containsWhitespace = receiver.Contains(" ");

                if (containsSemicolon || containsWhitespace)
                {
                    // The format argument is the list of characters that are not allowed, which is
                    // shown to the user.
                    return string.Format(CultureInfo.CurrentCulture, Resources.NachrichtVersenden_Validation_EnthaeltUngueltigeZeichen, "' ',';'");
                }
            }

            return ValidationConstants.NoError();
        }
    }
}
