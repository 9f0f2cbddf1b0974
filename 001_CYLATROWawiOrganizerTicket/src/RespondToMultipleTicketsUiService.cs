/*
 * Opens the dialog for answering several tickets at once. The tickets for the given keys are
 * loaded for the current user and turned into one recipient view model each. Each model holds the
 * subject, the selectable response channels and a preselected reply channel. If at least one model
 * results, a non-modal dialog is filled with these models, all ticket statuses and the keys, and
 * then shown.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

internal sealed class RespondToMultipleTicketsUiService : IRespondToMultipleTicketsUiService
{
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IUserAccountService _userAccountService;
    private readonly TicketService _ticketService;
    private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;

    public RespondToMultipleTicketsUiService(IDialogWindowService dialogWindowService, IUserAccountService userAccountService, TicketService ticketService, IAnhangWhitelistAggregate anhangWhitelistAggregate)
    {
        _dialogWindowService = dialogWindowService;
        _userAccountService = userAccountService;
        _ticketService = ticketService;
        _anhangWhitelistAggregate = anhangWhitelistAggregate;
    }

    /// <summary>
    /// Builds one recipient model per ticket, in the set's enumeration order.
    /// </summary>
    private List<RespondToMultipleTicketsTicketRecipientViewModel> GetViewModelsFromSelectedTicketsForMultiResponse(
        ISet<TicketAggregate> tickets)
    {
        return tickets.Select(ticket =>
        {
            var responseChannels = GetResponseChannels(ticket);
            // The subject comes from the first message of the ticket, using only its user-entered
            // part.
            var initialMessage = ticket.GetInitialMessage();
            var latestIncomingMessage = ticket.GetLatestIncomingMessage();
            // Prefers the first explicit reply-to channel of the latest incoming message and falls
            // back to that message's sender channel. If both are null, no channel is preselected.
            var latestIncomingMessageResponseChannel =
                latestIncomingMessage.AntwortAnAntwortkanal.FirstOrDefault() ?? latestIncomingMessage.AbsenderAntwortkanal;
            ResponseChannelViewModel? fillRespondToMultipleTicketsTicketRecipientViewModel =
                latestIncomingMessageResponseChannel != null
                    ? new ResponseChannelViewModel(latestIncomingMessageResponseChannel)
                    : null;
            return new RespondToMultipleTicketsTicketRecipientViewModel(
                initialMessage.Subject.UserInputSubject, responseChannels, fillRespondToMultipleTicketsTicketRecipientViewModel, ticket.Key);
        }).ToList();
    }

    private ObservableCollection<ResponseChannelViewModel> GetResponseChannels(TicketAggregate ticket)
    {
        // Builds the ticket's possible response addresses from a model created from the whole
        // ticket.
        var ticketMailadressesDataSource =
            new TicketMailadressesDataSource(TicketMailadressesModelFactory.CreateFrom(ticket));
        // RefreshData runs before DataSource is read, so the collection is filled from the model
        // created above.
        ticketMailadressesDataSource.RefreshData();
        return new ObservableCollection<ResponseChannelViewModel>(ticketMailadressesDataSource.DataSource);
    }

    public void RespondToSelectedTickets(
        ISet<TicketKey> ticketKeys)
    {
        // Tickets are loaded in the context of the current user together with the attachment
        // whitelist.
        var tickets = this._ticketService.GetTickets(ticketKeys, _userAccountService.CurrentUser, _anhangWhitelistAggregate);
        var currentUsersTicketRecipientViewModelList = GetViewModelsFromSelectedTicketsForMultiResponse(tickets);
        // If no tickets resolve to models, no dialog is opened and the call simply returns.
        if (currentUsersTicketRecipientViewModelList.Any())
        {
            // The controller stays alive after Show returns, because the non-modal dialog keeps using
            // it; it is disposed once the dialog closes.
            var multipleTicketsDialogController = new InstanceResolver().GetInstance<RespondToMultipleTicketsDialogController>();
            // Every known status is offered in the dialog, not just the statuses of the selected
            // tickets.
            var ticketStatus = StatusService.GetAll()
                .Select(ticketStatus => new TicketStatusViewModel(ticketStatus)).ToList();
            multipleTicketsDialogController.SetDialogData(currentUsersTicketRecipientViewModelList, ticketStatus, ticketKeys);
            _dialogWindowService.Show(multipleTicketsDialogController, onDialogResultChanged: _ => multipleTicketsDialogController.Dispose());
        }
    }
}
