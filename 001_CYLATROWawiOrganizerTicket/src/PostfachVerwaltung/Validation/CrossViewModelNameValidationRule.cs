/*
 * Flags channel names that occur more than once, ignoring case, when
 * PostfachListViewModelsDataSource is validated; other property names pass. Each duplicate group
 * produces one message, and the messages are joined with markdown line breaks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Style.Controls.Markdown;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.Validation
{
	internal class CrossViewModelNameValidationRule : ValidationRuleBase<PostfachListeViewModel>
	{
		public override string ValidateProperty(PostfachListeViewModel validationObject, string propertyName)
		{
			if (propertyName.Equals(nameof(PostfachListeViewModel.PostfachListViewModelsDataSource)))
			{
				// Names are upper-cased invariantly, then grouped ordinally. For example, "Info",
				// "INFO" and a null name give a group "INFO" with two rows and a null group with
				// one row.
				var emailChannelsWithSameNames = validationObject
					.PostfachListViewModelsDataSource
					.GroupBy(postfachListViewModel => postfachListViewModel.Name?.ToUpperInvariant(), StringComparer.Ordinal)
					.ToList();

				var validationMessages = new List<string>();
				foreach (var grouping in emailChannelsWithSameNames)
				{
					// Groups with a null key are skipped, so rows without a name are never
					// reported here, however many there are.
					if (grouping.Key != null && grouping.Skip(1).Any())
					{
						var firstChannel = grouping.First();
						var currentValidationMessages = new List<string>(){
							string.Format(CultureInfo.CurrentCulture, Resources.Postfachverwaltung_Validation_MehrAlsEinKanalMitDemselbenNamen, firstChannel.Name)
						};
						// Only the first row of each duplicate group gets the error set on it; the
						// other rows keep their current state.
						firstChannel.SetValidationError(currentValidationMessages);
						validationMessages.AddRange(currentValidationMessages);
					}
				}
				if (validationMessages.Any())
				{
					return string.Join(MarkdownConstants.NewLine, validationMessages);
				}
			}

			return ValidationConstants.NoError();
		}
	}
}
