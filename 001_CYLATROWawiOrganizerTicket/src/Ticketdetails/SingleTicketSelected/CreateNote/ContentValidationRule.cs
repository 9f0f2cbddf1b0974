/*
 * Validation rule for the note view model. When the property being checked is HtmlContent and its
 * value is null, empty or only whitespace, it returns the localized missing-content message.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote;

using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

/// <summary>
/// Prüft, ob "HTML-Inhalt" in Notiz anlegen eine gültige Eingabe ist
/// </summary>
public sealed class ContentValidationRule : ValidationRuleBase<CreateNoteViewModel>
{
    /// <inheritdoc />
    public override string ValidateProperty(CreateNoteViewModel validationObject, string propertyName)
    {
        // Any other property name falls straight through to no error, so this rule only ever
        // judges HtmlContent.
        if (propertyName.Equals(nameof(validationObject.HtmlContent)) &&
            string.IsNullOrWhiteSpace(validationObject.HtmlContent))
        {
            return Resources.NotizErstellen_Validation_KeinInhalt;
        }

        return ValidationConstants.NoError();
    }
}
