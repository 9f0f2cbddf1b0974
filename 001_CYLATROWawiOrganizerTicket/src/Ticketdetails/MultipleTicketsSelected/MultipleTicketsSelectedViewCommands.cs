/*
 * Holds the respond-to-selected-tickets command on a view-model base so the multi-selection view
 * can bind to it.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

public class MultipleTicketsSelectedViewCommands : WawiViewModelBase
{
	public MultipleTicketsSelectedViewCommands(RespondToSelectedTicketsCommand respondToSelectedTicketsCommand)
	{
		RespondToSelectedTicketsCommand = respondToSelectedTicketsCommand;
	}

	public RespondToSelectedTicketsCommand RespondToSelectedTicketsCommand { get; }
}
