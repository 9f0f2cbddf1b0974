/*
 * Validation rule for a mailbox list row that checks only the server address property and returns
 * no error for any other property name.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation;

using CYLATRO.Mailing;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

internal class AddressValidationRule : ValidationRuleBase<PostfachListViewModel>
{
    public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
    {
        if (!propertyName.Equals(nameof(validationObject.Serveraddress)))
        {
            return ValidationConstants.NoError();
        }

        // The address is required only for email-and-password mailboxes; whitespace-only counts as
        // missing, so "  " fails, while OAuth rows pass with any value.
        return validationObject.SelectedAuthentificationMode != AuthentificationMode.EmailAndPassword
            ? ValidationConstants.NoError()
            : string.IsNullOrEmpty(validationObject.Serveraddress?.Trim())
                ? ValidationConstants.RequiredFieldMissing(Resources.PostfachAnlegenEditieren_Addresse)
                : ValidationConstants.NoError();
    }
}
