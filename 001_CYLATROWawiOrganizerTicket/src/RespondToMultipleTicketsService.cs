/*
 * Sends one reply text to several tickets by e-mail and records it on each ticket. The service
 * first makes sure an outbox exists, offering the mailbox management dialog when none does. Then,
 * per ticket, it picks the outbox of the latest incoming message, checks that the server is
 * reachable and the login works, adds an outgoing message to the matching in-memory ticket,
 * optionally sets its status, and mails the reply, Cc and Bcc addresses. Only after the loop are
 * all passed tickets saved in one call and, on request, a change message published.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Mailing;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;
using CYLATRO.Mvvm.Controller;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    internal class RespondToMultipleTicketsService : IRespondToMultipleTicketsService
    {
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageHub _publisher;
        private readonly ITicketService _ticketService;
        private readonly IOutboundCommunicationService _outboundCommunicationService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly IControllerBuilder _controllerBuilder;
        private readonly IInputChannelConnectionTester _connectionTester;


        public RespondToMultipleTicketsService(
            IUserAccountService userAccountService,
            IMessageHub publisher,
            ITicketService ticketService,
            IOutboundCommunicationService outboundCommunicationService,
            IMessageWindowService messageWindowService,
            IDialogWindowService dialogWindowService,
            IControllerBuilder controllerBuilder,
            IInputChannelConnectionTester connectionTester)
        {
            _userAccountService = userAccountService;
            _publisher = publisher;
            _ticketService = ticketService;
            _outboundCommunicationService = outboundCommunicationService;
            _messageWindowService = messageWindowService;
            _dialogWindowService = dialogWindowService;
            _controllerBuilder = controllerBuilder;
            _connectionTester = connectionTester;
        }

        /// <summary>
        /// Chooses the outbox for a ticket: the one whose key identifier matches the outbox key
        /// stored on its latest incoming message, otherwise the one marked Standard. When that
        /// fallback is needed, Single throws unless exactly one outbox is Standard. Returns the
        /// mailer settings built from that outbox together with the outbox itself.
        /// </summary>
        private static (PostfachOptions, EmailAusgangskanalModel) GetTicketsystemMailAccount(
            TicketAggregate ticket,
            ICollection<EmailAusgangskanalModel> allOutputChannels)
        {
            // MaxBy on a ticket with no incoming messages yields null; the Standard channel is
            // taken then.
            var mostRecentIncomingMessage = ticket.Messages
                .Where(message => message.Direction == MessageDirection.Incoming)
                .MaxBy(message => message.CreationDate);

            var emailAusgangskanalModel =
                allOutputChannels.FirstOrDefault(
                    emailAusgangskanalModel =>
                        emailAusgangskanalModel.Key.Identifier == mostRecentIncomingMessage?.EmailAusgangskanalKey?.Identifier)
                ?? allOutputChannels.Single(emailAusgangskanalModel => emailAusgangskanalModel.Standard);

            // Builds PostfachOptions field by field from the chosen outbox: user name, password,
            // port, encryption, server address and sender address.
            string username = emailAusgangskanalModel.Username;
            string password = emailAusgangskanalModel.UserPassword;
            int serverPort = emailAusgangskanalModel.ServerPort;
            VerschluesselungsTyp verschluesselungsTyp = emailAusgangskanalModel.Cryptography;
            string serverAddress = emailAusgangskanalModel.ServerAddress;
            string emailAddress = emailAusgangskanalModel.EmailAddress;

            var postfachOptions = new PostfachOptions(username, password, serverPort, verschluesselungsTyp,
                serverAddress, emailAddress);

            return (postfachOptions, emailAusgangskanalModel);
        }


        /// <summary>
        /// Returns false without saving anything when no outbox exists. When a server check fails,
        /// the replies already sent to earlier tickets are saved and false is returned.
        /// </summary>
        public async Task<bool> RespondToTicketsAndSaveToDatabaseAsync(RespondToMultipleTicketsItem item,
            List<TicketAggregate> tickets, bool raiseTicketsChangedMessage)
        {
            var tickeyKeys = item.Tickets.Select(x => x.Key).ToList();

            // These freshly loaded copies are used only to find each ticket's outbox. The edits go
            // to the tickets parameter instead.
            var dbTickets = _ticketService.GetTickets(tickeyKeys, _userAccountService.CurrentUser.BenutzerKey);

            var allOutputChannels = _outboundCommunicationService.GetAllSendChannels();

            if (allOutputChannels.IsEmpty())
            {
                // With no outbox at all, the user may open the mailbox management dialog, and
                // channels are reloaded after it closes. If none exist even then, or the user
                // declines, false is returned before anything is sent or saved.
                var dialogResult = _messageWindowService.ShowMessage(
                    CYLATRO_Wawi_Organizer_Ticket.NachrichtVersenden_KeinePostfaecher_MessageBox_Text,
                    CYLATRO_Wawi_Organizer_Ticket.NachrichtVersenden_KeinePostfaecher_MessageBox_Header,
                    MessageBoxButton.YesNo);

                if (dialogResult == DialogResult.Yes)
                {
                    _dialogWindowService.ShowDialog(
                        _controllerBuilder.CreateControllerOfType<TicketPostfachVerwaltungDialogController>());

                    allOutputChannels = _outboundCommunicationService.GetAllSendChannels();

                    if (allOutputChannels.IsEmpty()) return false;
                }
                else
                {
                    return false;
                }
            }

            var allServerChecksPassed = true;
            foreach (RespondToMultipleTicketsItem.TicketItem ticket in item.Tickets)
            {
                (PostfachOptions postfachSettings, EmailAusgangskanalModel postfachModel) =
                    GetTicketsystemMailAccount(dbTickets.Single(dbTicket => dbTicket.Key == ticket.Key),
                        allOutputChannels);

                // The reachability check and the login test below run for every ticket, even when
                // tickets share an outbox. A failure stops the loop, leaving earlier tickets sent
                // and edited and later ones untouched.
                var pingReply = await _connectionTester.IsConnectionAvailableAsync(postfachModel.Name,
                    postfachModel.ServerAddress,
                    postfachModel.ServerPort);
                if (!pingReply.Success)
                {
                    allServerChecksPassed = false;
                    break;
                }

                // The SSL flag is derived from the outbox's encryption setting.
                var mailServerOptions = new MailServerOptions(postfachModel.ServerAddress,
                    postfachModel.ServerPort,
                    postfachModel.Cryptography.IsSsl(),
                    false);

                var mailServerCredentials = new MailServerCredentials(postfachModel.Username,
                    postfachModel.UserPassword);

                // The login is tested with the outbox's protocol and encryption, using its stored
                // user name and password.
                bool connectionTestSuccessful =
                    (await new MailLoginTester(postfachModel.Protocol, postfachModel.Cryptography)
                        .TestLoginAsync(mailServerOptions, mailServerCredentials)).Success;

                if (!connectionTestSuccessful)
                {
                    allServerChecksPassed = false;
                    break;
                }


                // One mailer per ticket serves the reply channel and every Cc and Bcc address.
                // Each address gets its own channel, and all of them send from the outbox's
                // address.
                var mailer = new Mailer(postfachSettings);

                var postfachAusgangskanal = new EmailOutputChannel(mailer, ticket.ResponseChannel.ResponseAddress,
                    postfachSettings.EmailAdresse);

                var ccOutboxAusgangskanaele = ticket.CcChannels.Select(responseChannel =>
                    new EmailOutputChannel(mailer, responseChannel.ResponseAddress,
                        postfachSettings.EmailAdresse)).ToList();

                var bccOutboxAusgangskanaele = ticket.BccChannels.Select(responseChannel =>
                    new EmailOutputChannel(mailer, responseChannel.ResponseAddress,
                        postfachSettings.EmailAdresse)).ToList();

                // A ticket with no match in the passed list gets no message and no mail, although
                // its server checks have already run.
                var editTicket = tickets.FirstOrDefault(otherTicket => otherTicket.Key == ticket.Key);

                if (editTicket == null) continue;
                // Update Ticket
                var subject =
                    MessageSubject.GetValidMessageSubject(item.MessageSubject, editTicket.UniqueId);

                // The stored message records only the reply channel, with empty Cc, Bcc and
                // attachment lists, whatever the mail itself carries. Content and markdown are
                // both the raw entered text.
                var message = TicketFactory.CreateMessage(
                    messageItemKey: new TicketItemKey(),
                    content: item.MessageContent,
                    markdownContent: item.MessageContent,
                    attachments: new CYLATRO.Shared.ChangeTracking.ChangeTrackingCollection<MessageAttachment>(),
                    internalNote: false,
                    creationDate: System.DateTime.Now,
                    responseChannel: ticket.ResponseChannel,
                    ccChannels: new List<ResponseChannel>(),
                    bccChannels: new List<ResponseChannel>(),
                    direction: MessageDirection.Outgoing,
                    subject: subject,
                    creator: new User(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserDisplayName),
                    createdAt: System.DateTime.Now,
                    removedAt: null,
                    emailIncomingChannel: null,
                    outputChannelKey: null);

                // The message lands on the caller's own ticket object, so the caller sees it in
                // memory whether or not saving is reached.
                editTicket.AddMessage(message);

                if (item.UpdateStatusAfterwards)
                {
                    editTicket.SetStatus(item.StatusToUpdateTo);
                }

                // Send
                if (item.MessageAttachments.Any())
                {
                    await _outboundCommunicationService.SendMessageWithAttachmentsAsync(
                        postfachAusgangskanal,
                        ccOutboxAusgangskanaele,
                        bccOutboxAusgangskanaele,
                        subject.ToString(),
                        item.MessageContent,
                        item.MessageAttachments);
                }
                else
                {
                    await _outboundCommunicationService.SendMessageAsync(
                        postfachAusgangskanal,
                        ccOutboxAusgangskanaele,
                        bccOutboxAusgangskanaele,
                        subject.ToString(),
                        item.MessageContent);
                }
            }

            // Saving happens only after the loop, so an exception while sending leaves all tickets
            // unsaved.
            _ticketService.EditTickets(tickets, _userAccountService.CurrentUser.BenutzerKey);

            // The published set holds every passed ticket, not only the answered ones.
            if (raiseTicketsChangedMessage)
                _publisher.Publish(new TicketMessagesChangedMessage(tickets.ToHashSet()));

            return allServerChecksPassed;
        }
    }
}
