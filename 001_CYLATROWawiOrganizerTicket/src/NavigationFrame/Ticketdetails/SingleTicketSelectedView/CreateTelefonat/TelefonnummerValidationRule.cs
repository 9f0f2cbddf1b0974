/*
 * Flags an empty Telefonnummer: when that property is validated and its value is null, empty or
 * whitespace, the resource message is returned.
 */
using System.Linq.Expressions;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

public sealed class TelefonnummerValidationRule : ValidationRuleBase<CreateTelefonatViewModel>
{
    public override string ValidateProperty(CreateTelefonatViewModel validationObject, string propertyName)
    {
        // Other property names always yield NoError. For example, a Telefonnummer of " " fails,
        // while "0" passes.
        if (propertyName.Equals(nameof(validationObject.Telefonnummer)) && string.IsNullOrWhiteSpace(validationObject.Telefonnummer))
        {
            return Resources.TelefonatErstellen_Validation_KeineTelefonnummer;
        }

        return ValidationConstants.NoError();
    }
}
