/*
 * Lets the user respond to all selected tickets at once. On execution it checks the default output
 * channel first and stops if the first element of that result is false. Otherwise it hands the
 * controller's current selection keys to the respond UI service.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

public class RespondToSelectedTicketsCommand : CommandBase
{
	private readonly IRespondToMultipleTicketsUiService _respondToMultipleTicketsUiController;
	private readonly EnsureOutputChannelExistsService _ensureOutputChannelExistsService;
	private readonly MultipleTicketsSelectedViewController _controller;

	internal RespondToSelectedTicketsCommand(MultipleTicketsSelectedViewController controller,
		IRespondToMultipleTicketsUiService respondToMultipleTicketsUiController,
		EnsureOutputChannelExistsService ensureOutputChannelExistsService)
	{
		_respondToMultipleTicketsUiController = respondToMultipleTicketsUiController;
		_ensureOutputChannelExistsService = ensureOutputChannelExistsService;
		_controller = controller;
	}

	public override void Execute(object parameter)
	{
		if (!_ensureOutputChannelExistsService.DefaultOutputChannelAvailable(true).Item1)
		{
			return;
		}

		// Read here rather than in the constructor, so the keys reflect the latest selection.
		var currentSelectedTickets = _controller.GetCurrentSelectedTickets();
		_respondToMultipleTicketsUiController.RespondToSelectedTickets(currentSelectedTickets.Keys);
	}
}
