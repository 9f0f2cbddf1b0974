/*
 * Requires a protocol other than Protocol.None, but only when the authentication mode is
 * EmailAndPassword. Other modes and other properties pass. None fails with the required-field
 * message for the protocol field.
 */
using CYLATRO.Mailing;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class ProtocolValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (!propertyName.Equals(nameof(PostfachListViewModel.SelectedProtocol)))
			{
				return ValidationConstants.NoError();
			}
			
			if (validationObject.SelectedAuthentificationMode != AuthentificationMode.EmailAndPassword)
			{
				return ValidationConstants.NoError();
			}
			
			if (validationObject.SelectedProtocol == Protocol.None)
			{
				return ValidationConstants.RequiredFieldMissing(Resources.PostfachAnlegenEditieren_Protokoll);
			}

			return ValidationConstants.NoError();
		}
	}
}
