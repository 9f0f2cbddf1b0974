/*
 * Requires a non-blank Username, but only when the authentication mode is EmailAndPassword. Other
 * modes and other properties pass. Null, empty and whitespace-only values fail with the
 * required-field message for the user name.
 */
using CYLATRO.Mailing;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class UsernameValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (!propertyName.Equals(nameof(PostfachListViewModel.Username)))
			{
				return ValidationConstants.NoError();
			}
			
			if (validationObject.SelectedAuthentificationMode != AuthentificationMode.EmailAndPassword)
			{
				return ValidationConstants.NoError();
			}

			if (string.IsNullOrEmpty(validationObject.Username?.Trim()))
			{
				return ValidationConstants.RequiredFieldMissing(Resources.PostfachAnlegenEditieren_Benutzername);
			}

			return ValidationConstants.NoError();
		}
	}
}
