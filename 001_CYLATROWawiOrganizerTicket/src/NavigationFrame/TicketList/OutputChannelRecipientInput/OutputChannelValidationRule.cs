/*
 * Validation rule for the recipient input view model. It checks only Value and reports an error
 * when Value is null.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public class OutputChannelValidationRule : ValidationRuleBase<OutputChannelRecipientInputViewModel>
    {
        #region Public Methods

        public override string ValidateProperty(OutputChannelRecipientInputViewModel validationObject, string propertyName)
        {
            if (nameof(validationObject.Value) != propertyName)
            {
                return ValidationConstants.NoError();
            }

            // Any non-null object passes, including an empty string. Every other property name
            // gets no error.
            if (validationObject.Value != null)
            {
                return ValidationConstants.NoError();
            }

            return Core.CYLATRO_Wawi_Organizer_Ticket.TicketAnlegenDialog_Validation_AntwortkanalLeer;
        }

        #endregion
    }
}
