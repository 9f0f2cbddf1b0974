/*
 * Merges the selected ticket rows into the last one in the selection. Execute first builds a
 * conflict message from MergeDifferenceCalculator. With no conflict it asks a yes/no confirmation;
 * with a conflict it shows a warning offering merge or cancel. It then hands the kept key and the
 * other keys to TicketService.MergeTickets. Afterwards it publishes a TicketsMergedMessage so
 * listeners can update. CanExecute requires at least two tickets, none of them in the paperbin.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public class MergeTicketsCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    /// <summary>
    /// The constructor stores these services. Execute uses them in order: message window, then
    /// ticket service, then publisher.
    /// </summary>
    private readonly TicketService                _ticketService;
    private readonly IMessageHub                  _publisher;
    private readonly IMessageWindowService _messageWindowService;

    /// <summary>
    /// Creates a new command instance.
    /// </summary>
    /// <param name="ticketService">Service that can merge tickets.</param>
    /// <param name="messageWindowService">Service to show message boxes</param>
    /// <param name="publisher">The message hub to push additional messages to.</param>
    internal MergeTicketsCommand(TicketService  ticketService,
                                 IMessageWindowService messageWindowService,
                                 IMessageHub    publisher)
    {
        _ticketService  = ticketService;
        _messageWindowService = messageWindowService;
        _publisher   = publisher;
    }

    /// <inheritdoc />
    public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        var tickets    = parameter.Select(selector: ticketHeaderViewModel => new TicketKey(key: ticketHeaderViewModel.TicketKey)).ToList();
        // The ticket kept is the last entry of the parameter's enumeration order. All other
        // tickets are merged into it.
        var keyOfLastSelectedTicket = tickets.Last().Identifier;

        // If every ticket shares one key, the NotSupportedException from the calculator is not
        // caught here. It leaves Execute before any dialog is shown.
        var conflictMessage = GetMergeConflictMessage(ticketHeaders: parameter);
        
        if (string.IsNullOrWhiteSpace(value: conflictMessage))
        {
            var yesCommand = DialogCommandViewModel.YesCommand();
            var noCommand  = DialogCommandViewModel.NoCommand(isCancel: true);

            var result = _messageWindowService.ShowCustomMessage(message: string.Format(CultureInfo.CurrentCulture, Resources.TicketZusammenfuehren_Popup_Bestaetigung_Text, tickets.Count),
                                                        caption: Resources.TicketZusammenfuehren_Popup_Bestaetigung_Titel,
                                                        buttons: new[] { yesCommand }.Concat(second: new[] { noCommand }).ToArray(),
                                                        icon: MessageBoxIcon.Question);
            // In this branch only the no button's result stops the merge. Every other result falls
            // through to the merge.
            if (result == noCommand)
            {
                return;
            }
        }
        else
        {
            var mergeCommand = new DialogCommandViewModel(Resources.Tickets_Zusammenfassen_Fehler_Messagebox_ButtonZusammenfuehren, null, false, true);
            var cancelCommand  = DialogCommandViewModel.CancelCommand();

            var buttons = new List<IDialogCommandViewModel> { mergeCommand, cancelCommand };
            var result = _messageWindowService.ShowCustomMessage(
                message: conflictMessage,
                caption: Resources.Tickets_Zusammenfassen_Fehler_Messagebox_Titel,
                buttons: buttons,
                icon: MessageBoxIcon.Warning);
            // The merge proceeds only when the exact merge button instance is returned. Cancel or
            // any other result aborts.
            if (!ReferenceEquals(objA: result, objB: mergeCommand))
            {
                return;
            }
        }

        var ticketToKeep     = parameter.Single(predicate: x => x.TicketKey == keyOfLastSelectedTicket);
        // Except removes the kept entity by the entity's default equality. It also drops repeated
        // entries from the rest.
        var ticketsToRemove  = parameter.Except(second: new[] { ticketToKeep }).ToList();
        var ticketToKeepKey = new TicketKey(key: ticketToKeep.TicketKey);
        var ticketsToRemoveKeys = ticketsToRemove.Select(selector: x => new TicketKey(key: x.TicketKey)).ToList();

        // The merge runs before the message is published. Listeners therefore react to an already
        // completed merge.
        _ticketService.MergeTickets(ticketToKeep: ticketToKeepKey, ticketsToRemove: ticketsToRemoveKeys);

        _publisher.Publish(message: new TicketsMergedMessage(destinationTicket: ticketToKeepKey, ticketsToMerge: ticketsToRemoveKeys));
    }

    /// <inheritdoc />
    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // Two is the minimum because a merge needs a ticket to keep and at least one to remove. A
        // null parameter fails the property pattern.
        if (base.CanExecute(parameter: parameter)
            && parameter is { Count: >= 2 })
        {
            return parameter.All(predicate: x => !x.IsInPaperbin);
        }

        return false;
    }
    
    private static string GetMergeConflictMessage(IReadOnlyCollection<TicketlisteEntity> ticketHeaders)
    {
        var differingProperties = MergeDifferenceCalculator.GetDifferingProperties(tickets: ticketHeaders);

        if (differingProperties == null
            || differingProperties.IsEmpty())
        {
            // An empty string is the no-conflict signal that Execute tests with
            // IsNullOrWhiteSpace.
            return string.Empty;
        }

        var message = Resources.Tickets_Zusammenfassen_Fehler_Messagebox_Message;

        // Each property name is turned into its display name and the names are joined one per
        // line. For example, a single CustomerName becomes its display name followed by a newline.
        // That text fills the resource format's first placeholder.
        var displaynameOfDifferingProperties = string.Join(separator: Environment.NewLine, values: differingProperties.Select(selector: TicketPropertyToDisplayNameMapper.GetDisplayName));
        return string.Format(provider: CultureInfo.CurrentCulture, format: message, displaynameOfDifferingProperties + Environment.NewLine);
    }
}
