/*
 * Requires Serverport to be positive, but only when the authentication mode is EmailAndPassword;
 * other modes and other properties pass. Zero and negative ports fail with the field-incorrect
 * message. No upper limit is checked here.
 */
using CYLATRO.Mailing;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class PortValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (!propertyName.Equals(nameof(PostfachListViewModel.Serverport)))
			{
				return ValidationConstants.NoError();
			}
			
			if (validationObject.SelectedAuthentificationMode != AuthentificationMode.EmailAndPassword)
			{
				return ValidationConstants.NoError();
			}
			
			if (validationObject.Serverport <= 0)
			{
				return ValidationConstants.FieldValueIncorrect(Resources.PostfachAnlegenEditieren_Port);
			}

			return ValidationConstants.NoError();
		}
	}
}
