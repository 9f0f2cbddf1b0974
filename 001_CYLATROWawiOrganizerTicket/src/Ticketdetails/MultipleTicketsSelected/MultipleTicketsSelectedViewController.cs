/*
 * Owns the multi-selection view model and the currently selected tickets. The constructor gives
 * the respond command a reference back to this controller, so the command reads the selection when
 * it runs, not when it is built. Callers set the selection through SetNoTicketsSelected or
 * SetCurrentSelectedTickets before the command executes.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

public class MultipleTicketsSelectedViewController : WawiContentControllerBase<MultipleTicketsSelectedViewModel>
{
	/// <summary>
	/// Replaced as a whole by either setter; GetCurrentSelectedTickets returns the same instance.
	/// </summary>
	private MultipleTicketsSelectedModel _currentSelectedTickets;

	public MultipleTicketsSelectedViewController(
		IRespondToMultipleTicketsUiService respondToMultipleTicketsUiService,
		EnsureOutputChannelExistsService ensureOutputChannelExistsService)
	{
		var commands = new MultipleTicketsSelectedViewCommands(
			new RespondToSelectedTicketsCommand(this, respondToMultipleTicketsUiService,
				ensureOutputChannelExistsService));
		ViewModel = new MultipleTicketsSelectedViewModel(commands);
	}

	internal void SetNoTicketsSelected()
	{
		// A fresh empty set, so responding with nothing selected passes zero keys on.
		_currentSelectedTickets = new MultipleTicketsSelectedModel(new HashSet<TicketKey>());
	}

	internal void SetCurrentSelectedTickets(MultipleTicketsSelectedModel tickets)
	{
		_currentSelectedTickets = tickets;
	}

	internal MultipleTicketsSelectedModel GetCurrentSelectedTickets()
	{
		return _currentSelectedTickets;
	}
}
