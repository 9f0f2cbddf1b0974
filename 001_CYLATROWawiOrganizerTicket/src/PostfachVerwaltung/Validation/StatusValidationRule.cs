/*
 * Requires StatusToUpdateOnNewMailsTo to be set. A null value fails with the required-field
 * message for status, whatever the authentication mode; other properties pass.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class StatusValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (propertyName.Equals(nameof(PostfachListViewModel.StatusToUpdateOnNewMailsTo)))
			{
				if (validationObject.StatusToUpdateOnNewMailsTo == null)
				{
					return ValidationConstants.RequiredFieldMissing(Resources.PostfachAnlegenEditieren_Status);
				}
			}

			return ValidationConstants.NoError();
		}
	}
}
