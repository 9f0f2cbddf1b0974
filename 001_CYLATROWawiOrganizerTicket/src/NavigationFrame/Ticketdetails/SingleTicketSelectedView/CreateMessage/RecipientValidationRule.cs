/*
 * Checks the recipient of a message being created. A missing recipient is an error, and so is a
 * receiver address containing a space or a semicolon, since such an address would look like
 * several recipients. Calls for any other property pass.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    public class RecipientValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            // The null check is evaluated before the property test, but its result is used only
            // for the recipient property.
            var isRecipientProperty = propertyName.Equals(nameof(CreateMessageViewModel.SelectedResponseChannel));
            var recipientIsNull = validationObject.SelectedResponseChannel == null;

            if (!isRecipientProperty)
            {
                return ValidationConstants.NoError();
            }

            if (recipientIsNull)
            {
                return Resources.NachrichtVersenden_Validation_KeinEmpfaenger;
            }

            var selectedResponseChannel = (ResponseChannelViewModel)validationObject.SelectedResponseChannel;
            if (!string.IsNullOrEmpty(selectedResponseChannel.Receiver))
            {
                var recipientContainsSpace =
                    selectedResponseChannel.Receiver.Contains(" ") ;
                var recipientContainsSemikolon =
                    selectedResponseChannel.Receiver.Contains(";");
                if (recipientContainsSemikolon || recipientContainsSpace)
                {
                    return string.Format(Resources.NachrichtVersenden_Validation_EnthaeltUngueltigeZeichen,
                        @"' ',';'");
                }
            }
            return ValidationConstants.NoError();
        }
    }
}
