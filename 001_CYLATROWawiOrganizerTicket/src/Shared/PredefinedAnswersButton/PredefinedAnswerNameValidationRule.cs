/*
 * Checks only the AnswerName property of a predefined answer view model. It returns a resource
 * message when the name is longer than 50 characters or empty, and NoError otherwise.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

internal sealed class PredefinedAnswerNameValidationRule : ValidationRuleBase<PredefinedAnswerViewModel>
{
	public override string ValidateProperty(PredefinedAnswerViewModel validationObject, string propertyName)
	{
		if (propertyName.Equals(nameof(validationObject.AnswerName)))
		{
			// The length test runs first, so a 60-character name reports "too long". Only a name
			// of length 0 to 50 reaches the emptiness check.
			if (validationObject.AnswerName.Length > 50)
			{
				return Resources.VordefinierteAntwortAnlegen_NameZuLang_Validation;
			}

			if (validationObject.AnswerName.IsEmpty())
			{
				return Resources.VordefinierteAntwortAnlegen_NameLeer_Validation;
			}
		}

		return ValidationConstants.NoError();
	}
}
