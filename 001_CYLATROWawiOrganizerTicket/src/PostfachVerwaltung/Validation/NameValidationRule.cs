/*
 * Requires a row's Name to hold something other than whitespace. Null, empty and whitespace-only
 * names fail with the required-field message for Name; other properties pass.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class NameValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (propertyName.Equals(nameof(PostfachListViewModel.Name)))
			{
				if (string.IsNullOrEmpty(validationObject.Name?.Trim()))
				{
					return ValidationConstants.RequiredFieldMissing(nameof(PostfachListViewModel.Name));
				}
			}

			return ValidationConstants.NoError();
		}
	}
}
