/*
 * Validation rule for the phone-call view model. When the property checked is Telefonnummer and it
 * is null, empty or only whitespace, it returns the localized missing-number message. Every other
 * property passes with no error.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

/// <summary>Prüft, ob "Telefonnummer" in Telefonat anlegen eine gültige Eingabe ist</summary>
public sealed class TelefonnummerValidationRule : ValidationRuleBase<CreateTelefonatViewModel>
{
    /// <inheritdoc />
    public override string ValidateProperty(CreateTelefonatViewModel validationObject, string propertyName)
    {
        // Only a blank value fails. This rule does not check the format of the number.
        if (propertyName.Equals(nameof(validationObject.Telefonnummer)) &&
            string.IsNullOrWhiteSpace(validationObject.Telefonnummer))
        {
            return Resources.TelefonatErstellen_Validation_KeineTelefonnummer;
        }

        return ValidationConstants.NoError();
    }
}
