/*
 * Restores tickets from the paperbin. CanExecute allows this only for a non-empty selection lying
 * entirely in the paperbin. Execute turns the rows into a set of ticket keys and awaits the
 * paperbin service. It then publishes the full entity list in a TicketRestoredMessage.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

/// <summary>
/// Represents a command to restore tickets from paperbin.
/// </summary>
public sealed class MoveTicketsOutOfPaperbinCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly IMessageHub _publisher;
    private readonly ITicketPaperbinService _ticketPaperbinService;

    internal MoveTicketsOutOfPaperbinCommand(IMessageHub messageBus, ITicketPaperbinService ticketPaperbinService)
    {
        _ticketPaperbinService = ticketPaperbinService;
        _publisher = messageBus;
    }

    /// <inheritdoc />
    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        if (parameter is {Count: > 0})
        {
            return parameter.All(x => x.IsInPaperbin);
        }

        return false;
    }

    /// <inheritdoc />
    public override async void Execute(IReadOnlyCollection<TicketlisteEntity> tickets)
    {
        // The HashSet sends each ticket key once, even if a row appears twice.
        var ticketsToRest = new HashSet<TicketKey>(
            collection: tickets.Select(selector: x => new TicketKey(key: x.TicketKey)));
       
        // ConfigureAwait(true) resumes on the captured synchronization context. The publish that
        // follows then runs there, not on a pool thread.
        await _ticketPaperbinService.MoveTicketsOutOfPaperbinAsync(ticketsToRest).ConfigureAwait(true);
        // Published once the tickets are restored; the message carries the full entities so that listeners can re-add the rows.
        _publisher.Publish(message: new TicketRestoredMessage(restoredTickets: tickets.ToList()));
    }
}
