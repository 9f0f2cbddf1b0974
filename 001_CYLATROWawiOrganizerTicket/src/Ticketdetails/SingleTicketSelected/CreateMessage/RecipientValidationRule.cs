/*
 * Validates the chosen recipient, but only when SelectedResponseChannel is the property being
 * validated. It reports an error when no recipient is chosen or when the Receiver contains a space
 * or semicolon; every other property passes.
 */
using System.Globalization;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public class RecipientValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            bool isRelevant = propertyName.Equals(nameof(CreateMessageViewModel.SelectedResponseChannel));
            // Computed before the relevance check but only used after it.
            bool isResponseChannelNullOrEmpty = validationObject.SelectedResponseChannel == null;

            if (!isRelevant)
            {
                return ValidationConstants.NoError();
            }

            if (isResponseChannelNullOrEmpty)
            {
                return Resources.NachrichtVersenden_Validation_KeinEmpfaenger;
            }

            // A null or empty Receiver passes this rule.
            if (!string.IsNullOrEmpty(((ResponseChannelViewModel)validationObject.SelectedResponseChannel).Receiver))
            {
                bool containsSemicolon = ((ResponseChannelViewModel)validationObject.SelectedResponseChannel).Receiver.Contains(";");
                bool containsSpace = ((ResponseChannelViewModel)validationObject.SelectedResponseChannel).Receiver.Contains(" ");
                if (containsSemicolon || containsSpace)
                {
                    // The mask is filled with the list of forbidden characters, space and
                    // semicolon.
                    return string.Format(CultureInfo.CurrentCulture,
                        Resources.NachrichtVersenden_Validation_EnthaeltUngueltigeZeichen, "' ',';'");
                }
            }

            return ValidationConstants.NoError();
        }
    }
}
