/*
 * Requires a non-blank Password, but only when the row's authentication mode is EmailAndPassword.
 * In any other mode, or for any other property, validation passes. Null, empty and whitespace-only
 * passwords fail with the required-field message for the password field.
 */
using CYLATRO.Mailing;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class PasswordValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (!propertyName.Equals(nameof(PostfachListViewModel.Password)))
			{
				return ValidationConstants.NoError();
			}
			
			if (validationObject.SelectedAuthentificationMode != AuthentificationMode.EmailAndPassword)
			{
				return ValidationConstants.NoError();
			}

			if (string.IsNullOrEmpty(validationObject.Password?.Trim()))
			{
				return ValidationConstants.RequiredFieldMissing(Resources.PostfachAnlegenEditieren_Passwort);
			}

			return ValidationConstants.NoError();
		}
	}
}
