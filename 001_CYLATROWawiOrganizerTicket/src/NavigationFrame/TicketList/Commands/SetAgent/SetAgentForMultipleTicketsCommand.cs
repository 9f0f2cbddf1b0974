/*
 * Lets the user assign one agent to several selected tickets at once through a quick-selection
 * dialog. Execute builds the dialog controller, preselects the current agent when every ticket
 * shares the same non-null one, and shows the dialog. The result callback writes the chosen agent
 * through the ticket service and publishes a change message only when the commit command closed
 * the dialog. The dialog controller is disposed after any result.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands.SetAgent;

public sealed class SetAgentForMultipleTicketsCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly IUserAccountService _userAccountService;
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IMessageHub _publisher;
    private readonly TicketService _ticketService;

    internal SetAgentForMultipleTicketsCommand(
        TicketService ticketService,
        IUserAccountService userAccountService,
        IDialogWindowService dialogWindowService,
        IMessageHub messageHub)
    {
        _ticketService = ticketService;
        _userAccountService = userAccountService;
        _dialogWindowService = dialogWindowService;
        _publisher = messageHub;
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // The selection must be non-null, non-empty and contain no ticket in the paper bin.
        // Execute depends on this, because First() throws on an empty collection.
        return parameter is not null && parameter.Any() && parameter.All(x => !x.IsInPaperbin);
    }

    public override void Execute(IReadOnlyCollection<TicketlisteEntity> ticketEntities)
    {
        var dialogController =
            new AgentQuickSelectionDialogController(new AgentQuickSelectionController(_userAccountService));
        
        var assigneeOfFirstElemet = ticketEntities.First().AssigneeKey;
        // Example: assignees 5, 5, 5 preselect user 5, while 5, 7 preselect nobody. If all
        // assignees are null, All is true, but the null check stops a key being built from no
        // value.
        if (ticketEntities.All(ticket => ticket.AssigneeKey == assigneeOfFirstElemet) && assigneeOfFirstElemet is not null)
        {
            dialogController.PreselectAgent(new BenutzerKey((int)assigneeOfFirstElemet));
        }
        
        void OnDialogResultChanged(IDialogCommandViewModel result)
        {
            if (result.Command is CommitAgentQuickSelectionDialogCommand)
            {
                // The HashSet collapses duplicate ticket keys, so the update and the message
                // receive the same distinct set.
                var ticketKeys = new HashSet<TicketKey>(
                    ticketEntities.Select(x => new TicketKey(x.TicketKey)));

                var selectedUserFromDialog = dialogController.GetSelectedAssigneeModel();

                _ticketService.UpdateTicketBearbeiter(ticketKeys, selectedUserFromDialog.Key);
                
                _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, selectedUserFromDialog));
            }
            
            // This runs after any dialog result, not only after a commit.
            dialogController.Dispose();
        }

        _dialogWindowService.Show(dialogController, onDialogResultChanged: OnDialogResultChanged);
    }
}
