/*
 * Provides the shared logic for commands that set one fixed priority on selected tickets.
 * UpdatePriority turns the entities into a set of distinct ticket keys, writes the new priority
 * through the ticket service, then publishes a TicketPriorityChangedMessage with the same keys.
 * Each derived class passes its own fixed priority and replaces CanExecute with a check that
 * requires only a non-null, non-empty selection.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands.SetPriority;

public abstract class SetPriorityCommandBase : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly IMessageHub _publisher;
    private readonly TicketService _ticketService;

    protected internal SetPriorityCommandBase(TicketService ticketService, IMessageHub publisher)
    {
        _ticketService = ticketService;
        _publisher = publisher;
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // The base rule requires a non-empty selection with no ticket in the paper bin. The
        // derived commands override it.
        return parameter is not null && parameter.Any() && parameter.All(x => !x.IsInPaperbin);
    }

    internal void UpdatePriority(List<TicketlisteEntity> ticketEntities, TicketPriority newPriority)
    {
        // Duplicate keys collapse. Publish runs only after UpdateTicketPriority returns, so a
        // throwing update sends no message.
        var ticketKeys = new HashSet<TicketKey>(
            ticketEntities.Select(x => new TicketKey(x.TicketKey)));

        _ticketService.UpdateTicketPriority(ticketKeys, newPriority);
        _publisher.Publish(new TicketPriorityChangedMessage(ticketKeys, newPriority));
    }
}

public class SetPriorityToHighCommand : SetPriorityCommandBase
{
    public SetPriorityToHighCommand(TicketService ticketService, IMessageHub publisher) : base(ticketService,
        publisher)
    {
    }

    public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // ToList copies the selection into the List that UpdatePriority expects.
        UpdatePriority(parameter.ToList(), TicketPriority.High);
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // Tickets in the paper bin are accepted here. Only a null or empty selection disables the
        // command.
        return parameter is not null && parameter.Any();
    }
}

public class SetPriorityToLowCommand : SetPriorityCommandBase
{
    internal SetPriorityToLowCommand(TicketService ticketService, IMessageHub publisher) : base(ticketService,
        publisher)
    {
    }

    public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // Same flow as the other priority commands, but with TicketPriority.Low.
        UpdatePriority(parameter.ToList(), TicketPriority.Low);
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        return parameter is not null && parameter.Any();
    }
}

public class SetPriorityToMediumCommand : SetPriorityCommandBase
{
    public SetPriorityToMediumCommand(TicketService ticketService, IMessageHub publisher) : base(ticketService,
        publisher)
    {
    }

    public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // Same flow as the other priority commands, but with TicketPriority.Medium.
        UpdatePriority(parameter.ToList(), TicketPriority.Medium);
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        return parameter is not null && parameter.Any();
    }
}
