/*
 * View model for the multi-selection view; it only carries the commands object the view binds to.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

public sealed class MultipleTicketsSelectedViewModel : WawiViewModelBase
{
	public MultipleTicketsSelectedViewModel(MultipleTicketsSelectedViewCommands commands)
	{
		Commands = commands;
	}

	public MultipleTicketsSelectedViewCommands Commands { get; }
}
