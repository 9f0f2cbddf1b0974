/*
 * Carries a combo box's new and old checked group lists into a command. When the lists differ, the
 * command hands the controller the models of the whole new list as the complete selection.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

internal sealed class EditValueChangedEventArgsConverterResult
{
	internal EditValueChangedEventArgsConverterResult(List<CheckableGruppeViewModel> newValue, List<CheckableGruppeViewModel> oldValue)
	{
		NewValue = newValue;
		OldValue = oldValue;
	}

	internal List<CheckableGruppeViewModel> OldValue { get; }
	internal List<CheckableGruppeViewModel> NewValue { get; }
}

public sealed class GruppenRemovedThroughComboBoxEditCommand : CommandBase
{
	private readonly GruppenSelectorController _gruppenSelectorController;

	internal GruppenRemovedThroughComboBoxEditCommand(GruppenSelectorController gruppenSelectorController)
	{
		gruppenSelectorController.ArgumentNotNull(nameof(gruppenSelectorController));

		_gruppenSelectorController = gruppenSelectorController;
	}


	public override void Execute(object commandParameter)
	{
		commandParameter.ArgumentNotNull(nameof(commandParameter));
		commandParameter.ArgumentMatchType<EditValueChangedEventArgsConverterResult>(nameof(commandParameter));
		var editValueChangedEventArgs = (EditValueChangedEventArgsConverterResult)commandParameter;

		// A null list counts as empty, so null compared with an empty list is treated as no
		// change.
		var newChecked = editValueChangedEventArgs.NewValue ?? new();
		var oldChecked = editValueChangedEventArgs.OldValue ?? new();
		// SequenceEqual is order-sensitive, so the same groups in a different order still replace
		// the selection.
		if (newChecked.SequenceEqual(oldChecked))
		{
			return;
		}

		// The full new list is passed, not only the removed items; for example, old {A, B} and new
		// {A} sends [A] to ReplaceSelection.
		List<GruppeModel> toAddResult = newChecked.Select(ticketGruppeViewModel => ticketGruppeViewModel.GetModel()).ToList();
		_gruppenSelectorController.ReplaceSelection(toAddResult);
	}
}
