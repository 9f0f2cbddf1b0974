/*
 * Lets the user pick one agent for a batch of ticket-list entries through a quick-selection
 * dialog, then assigns that agent to every selected ticket. Execute builds the dialog controller,
 * preselects the shared assignee when all entries agree, and shows the dialog with a callback.
 * When the dialog was committed, the callback stores the choice through TicketService and then
 * publishes a change message on the hub. The callback disposes the dialog controller however the
 * dialog was closed.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetAgent;

public sealed class SetAgentForMultipleTicketsCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly IUserAccountService _userAccountService;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IMessageHub _publisher;
    private readonly TicketService _ticketService;

    internal SetAgentForMultipleTicketsCommand(TicketService ticketService, IUserAccountService userAccountService, IDialogWindowService dialogWindowService, IMessageHub messageHub)
    {
        _ticketService = ticketService;
        _userAccountService = userAccountService;
        _dialogWindowService = dialogWindowService;
        _publisher = messageHub;
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity>? parameter)
    {
        // Execute calls First() without a check, so this guard against null or empty input
        // matters; a single entry in the paper bin disables the command for the whole batch.
        return parameter != null && parameter.Any() && parameter.All(x => x.IsInPaperbin == false);
    }

    public override void Execute(IReadOnlyCollection<TicketlisteEntity> ticketEntities)
    {
        var dialogController = new AgentQuickSelectionDialogController(new AgentQuickSelectionController(_userAccountService));

        var assigneeOfFirstElemet = ticketEntities.First().AssigneeKey;
        // Preselection needs one non-null assignee shared by all entries: assignees {5,5,5}
        // preselect 5, while {5,7}, {5,null} or all null preselect nothing.
        if (ticketEntities.All(ticket => ticket.AssigneeKey == assigneeOfFirstElemet) && assigneeOfFirstElemet.HasValue)
        {
            dialogController.PreselectAgent(new BenutzerKey(assigneeOfFirstElemet.Value));
        }

        // Local callback capturing ticketEntities and dialogController, so the result is applied
        // to exactly the batch that opened the dialog.
        void OnDialogCommitted(IDialogCommandViewModel result)
        {
            if (result.Command is CommitAgentQuickSelectionDialogCommand)
            {
                // The HashSet drops duplicate ticket keys, and the same set goes to both the
                // update and the published message.
                var ticketKeys = new HashSet<TicketKey>(ticketEntities.Select(x => new TicketKey(x.TicketKey)));
                var selectedAssigneeModel = dialogController.GetSelectedAssigneeModel();
                _ticketService.UpdateTicketBearbeiter(ticketKeys, selectedAssigneeModel.Key);
                _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, selectedAssigneeModel));
            }

            // Reached for every dialog command, not only the commit, so the controller is always
            // released.
            dialogController.Dispose();
        }

        _dialogWindowService.Show(dialogController,null, OnDialogCommitted);
    }
}
