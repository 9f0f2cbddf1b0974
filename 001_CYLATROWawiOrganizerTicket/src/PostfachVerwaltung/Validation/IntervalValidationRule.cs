/*
 * Fails validation of IntervalInMinutes only when the value is above 1440. Exactly 1440 and every
 * lower value, including zero or negative ones, pass.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class IntervalValidationRule : ValidationRuleBase<PostfachListViewModel>
	{
		public override string ValidateProperty(PostfachListViewModel validationObject, string propertyName)
		{
			if (propertyName.Equals(nameof(PostfachListViewModel.IntervalInMinutes)))
			{
				if (validationObject.IntervalInMinutes > 1440)
				{
					return Resources.PostfachAnlegenEditieren_Intervall_WertNichtKorrekt;
				}
			}

			return ValidationConstants.NoError();
		}
	}
}
