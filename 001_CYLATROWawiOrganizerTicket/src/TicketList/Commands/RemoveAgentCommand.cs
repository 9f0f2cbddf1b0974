/*
 * Clears the agent of the selected tickets. Execute collects the distinct ticket keys and passes
 * null as the new agent to TicketService.UpdateTicketBearbeiter. It then publishes a
 * TicketBearbeiterChangedMessage with the same key set and a null agent.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Events;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public sealed class RemoveAgentCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly TicketService                       _ticketService;
    private readonly IMessageHub                    _publisher;

    internal RemoveAgentCommand(TicketService                       ticketService,
                                IMessageHub              publisher)
    {
        _ticketService                       = ticketService;
        _publisher                           = publisher;
    }

    /// <inheritdoc />
    public override void Execute(IReadOnlyCollection<TicketlisteEntity> currentlySelectedTickets)
    {
        // The set sends each key once to both the service and the message.
        var ticketKeys = new HashSet<TicketKey>(collection: currentlySelectedTickets.Select(selector: x => new TicketKey(key: x.TicketKey)));

        _ticketService.UpdateTicketBearbeiter(ticketKeys: ticketKeys, bearbeiterKey: null);

        _publisher.Publish(message: new TicketBearbeiterChangedMessage(ticketKeys: ticketKeys, neuerBearbeiter: null));
    }

    /// <inheritdoc />
    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        if (base.CanExecute(parameter: parameter)
            && parameter != null)
        {
            // The command is enabled only when no ticket is in the paperbin and at least one has a
            // positive assignee key. Unassigned tickets may be part of the selection. An empty
            // selection passes All but fails Any.
            if (parameter.All(predicate: x => !x.IsInPaperbin))
            {
                return parameter.Any(predicate: item => item.AssigneeKey.HasValue && item.AssigneeKey.Value > 0);
            }
        }

        return false;
    }
}
