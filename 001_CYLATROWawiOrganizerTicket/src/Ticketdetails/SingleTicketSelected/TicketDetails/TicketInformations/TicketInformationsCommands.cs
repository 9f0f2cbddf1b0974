/*
 * Wraps the ticket information commands in a view model so the view can bind to them through a
 * single object. The command instance is supplied from outside, and the class only exposes it.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

public sealed class TicketInformationsCommands : WawiViewModelBase
{
    public TicketInformationsCommands(SetCurrentUserAsAgentCommand setCurrentUserAsAgentCommand)
    {
        this.SetCurrentUserAsAgentCommand = setCurrentUserAsAgentCommand;
    }

    public SetCurrentUserAsAgentCommand SetCurrentUserAsAgentCommand { get; }
}
