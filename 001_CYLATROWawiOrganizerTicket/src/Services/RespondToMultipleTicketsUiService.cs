/*
 * Collects the tickets behind a set of keys and opens a dialog for answering all of them at once.
 * RespondToSelectedTickets drives the flow. It loads the tickets for the current user and maps
 * each to a recipient view model with GetViewModelsFromSelectedTicketsForMultiResponse, which
 * calls GetResponseChannels per ticket. It then resolves a new dialog controller and fills it with
 * the recipients, every ticket status and the requested keys. If no tickets come back, no dialog
 * is opened.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Services {
    internal sealed class RespondToMultipleTicketsUiService : IRespondToMultipleTicketsUiService {

        public RespondToMultipleTicketsUiService(IDialogWindowService dialogWindowService, IUserAccountService userAccountService, TicketService ticketService, IAnhangWhitelistAggregate anhangWhitelistAggregate) {
            _dialogWindowService = dialogWindowService;
            _userAccountService = userAccountService;
            _ticketService = ticketService;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
        }

        /// <summary>
        /// Produces one recipient per ticket, carrying the initial message's user-entered subject,
        /// the ticket's selectable channels and a default channel. Both the initial and the latest
        /// incoming message are dereferenced directly, so every ticket is expected to have them.
        /// </summary>
        private List<RespondToMultipleTicketsTicketRecipientViewModel> GetViewModelsFromSelectedTicketsForMultiResponse(ISet<TicketAggregate> tickets) {
            return tickets.Select(ticket => {
                var responseChannels = GetResponseChannels(ticket);
                var initialMesssage = ticket.GetInitialMessage();
                var latestIncomingMessage = ticket.GetLatestIncomingMessage();
                // The default channel is the first reply-to channel of the latest incoming
                // message. If that list is empty, the sender channel is used instead. For example,
                // with reply-to channels [A, B] the default is A, and with none it is the sender's
                // channel. If neither exists, the recipient has no default.
                var fallback = latestIncomingMessage.AntwortAnAntwortkanal.FirstOrDefault() ?? latestIncomingMessage.AbsenderAntwortkanal;
                var standardAntwortkanalViewmodel = fallback != null ? new ResponseChannelViewModel(fallback) : null;

                return new RespondToMultipleTicketsTicketRecipientViewModel(initialMesssage.Subject.UserInputSubject, responseChannels, standardAntwortkanalViewmodel, ticket.Key);
            }).ToList();
        }

        /// <summary>
        /// RefreshData is called before DataSource is read, so the collection is built from the
        /// data source after it has loaded from the ticket's address model. The
        /// ObservableCollection constructor copies the items into a new collection for the view
        /// model.
        /// </summary>
        private ObservableCollection<ResponseChannelViewModel> GetResponseChannels(TicketAggregate ticket) {
            var model = new TicketMailadressesDataSource(TicketMailadressesModelFactory.CreateFrom(ticket));
            model.RefreshData();

            return new ObservableCollection<ResponseChannelViewModel>(model.DataSource);
        }

        public void RespondToSelectedTickets(ISet<TicketKey> ticketKeys) {
            // The current user and the attachment whitelist are passed along with the keys, so the
            // set returned can hold fewer tickets than keys were requested.
            var tickets = _ticketService.GetTickets(ticketKeys, _userAccountService.CurrentUser, _anhangWhitelistAggregate);
            var items = GetViewModelsFromSelectedTicketsForMultiResponse(tickets);
            if (items.Any()) {

                // The controller is resolved per call; Show does not wait for the dialog, so the
                // controller is disposed once the dialog closes.
                var dialogController = new InstanceResolver().GetInstance<RespondToMultipleTicketsDialogController>();
                // The dialog is offered every status from StatusService, each wrapped in its own
                // view model.
                var statusViewmodels = StatusService.GetAll().Select(ticketStatus => new TicketStatusViewModel(ticketStatus)).ToList();
                // The original keys are handed over, not only the keys of the tickets that were
                // loaded.
                dialogController.SetDialogData(items, statusViewmodels, ticketKeys);
                _dialogWindowService.Show(dialogController, onDialogResultChanged: _ => dialogController.Dispose());
            }
        }

        private readonly IDialogWindowService _dialogWindowService;
        private readonly IUserAccountService _userAccountService;
        private readonly TicketService _ticketService;
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
    }
}
