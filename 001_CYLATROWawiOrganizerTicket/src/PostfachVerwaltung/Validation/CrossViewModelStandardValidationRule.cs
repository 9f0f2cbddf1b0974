/*
 * Reports an error when more than one outgoing channel row is marked Standard, checked only when
 * PostfachListViewModelsDataSource is validated. Zero or one standard channel passes. With three,
 * for example, each of the three rows gets the message set on it, and the same message is
 * returned.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class CrossViewModelStandardValidationRule : ValidationRuleBase<PostfachListeViewModel>
	{
		public override string ValidateProperty(PostfachListeViewModel validationObject, string propertyName)
		{
			// This list is built before the property-name check, so it is built for every property
			// validated.
			var ausgangskanaele =
				validationObject.PostfachListViewModelsDataSource.Where(postfachListViewModel =>
					postfachListViewModel.PostfachModel is Core.Domain.Postfaecher.EmailAusgangskanalModel).ToList();

			if (!propertyName.Equals(nameof(PostfachListeViewModel.PostfachListViewModelsDataSource)))
			{
				return ValidationConstants.NoError();
			}

			var standardAusgangskanaele =
				ausgangskanaele.Where(
					postfachListViewModel =>
						(postfachListViewModel.PostfachModel as Core.Domain.Postfaecher.EmailAusgangskanalModel).Standard).ToList();

			if (standardAusgangskanaele.Count <= 1)
			{
				return ValidationConstants.NoError();
			}

			standardAusgangskanaele.ForEach(channel => channel.SetValidationError(new List<string>(){
				Resources.Postfachverwaltung_Validation_MehrAlsEinStandardAusgangspostfach
			}));

			return Resources.Postfachverwaltung_Validation_MehrAlsEinStandardAusgangspostfach;
		}
	}
}
