/*
 * Validation rule for the phone-call view model. When the property checked is HtmlContent and its
 * value is null, empty or only whitespace, it returns the localized missing-content message.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

/// <summary>Prüft, ob "HTML-Inhalt" in Telefonat anlegen eine gültige Eingabe ist</summary>
public sealed class ContentValidationRule : ValidationRuleBase<CreateTelefonatViewModel>
{
    /// <inheritdoc />
    public override string ValidateProperty(CreateTelefonatViewModel validationObject, string propertyName)
    {
        // Other property names always pass here, so this rule never judges any field other than
        // HtmlContent.
        if (propertyName.Equals(nameof(validationObject.HtmlContent)) &&
            string.IsNullOrWhiteSpace(validationObject.HtmlContent))
        {
            return Resources.TelefonatErstellen_Validation_KeinInhalt;
        }

        return ValidationConstants.NoError();
    }
}
