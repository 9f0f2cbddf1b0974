/*
 * Checks that a recipient is chosen; only SelectedResponseChannel is checked, and every other
 * property name yields no error.
 */
using DevExpress.Xpf.Editors;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    public class RecipientValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(validationObject.SelectedResponseChannel)))
            {
                // Fails when nothing is selected, when the selection is not a
                // ResponseChannelViewModel (the cast gives null), or when its Receiver is null or
                // empty, such as a channel whose Receiver is "".
                var validationSuccess = !(
                    validationObject.SelectedResponseChannel == null ||
                    string.IsNullOrEmpty((validationObject.SelectedResponseChannel as ResponseChannelViewModel)?.Receiver)
                );

                return validationSuccess ? ValidationConstants.NoError() : CYLATRO_Wawi_Organizer_Ticket.NachrichtVersenden_Validation_KeinEmpfaenger;
            }

            return ValidationConstants.NoError();
        }
    }
}
