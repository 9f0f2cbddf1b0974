/*
 * Rejects a create-telefonat view model whose Telefonnummer is null, empty or whitespace with a
 * localized error text; any content, including letters, passes when not blank.
 */
using System;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    public sealed class TelefonnummerValidationRule : ValidationRuleBase<CreateTelefonatViewModel>
    {
        public override string ValidateProperty(CreateTelefonatViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(CreateTelefonatViewModel.Telefonnummer)) && string.IsNullOrWhiteSpace(validationObject.Telefonnummer))
            {
                return Resources.TelefonatErstellen_Validation_KeineTelefonnummer;
            }

            return ValidationConstants.NoError();
        }
    }
}
