/*
 * Sends one reply to several selected tickets at once. It reads the checked recipients, subject,
 * HTML text, attachments and optional new status from the view model, and builds one outgoing
 * message per checked ticket. It then hands the messages, the loaded tickets and all channels to a
 * transaction service that sends and saves them. On success it announces the changes over the
 * message hub; otherwise it shows an error box and returns false. Attachment handling and outbound
 * channel selection sit in child controllers whose view models are embedded in this controller's
 * view model. Response channels are reconciled so that recipients sharing a receiver address end
 * up sharing one channel instance.
 */
using DevExpress.XtraRichEdit;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    /// <summary>
    /// Content controller for the "reply to many tickets" dialog; the dialog calls
    /// TryRespondToTicketsAsync once the user confirms.
    /// </summary>
    public class RespondToMultipleTicketsController : WawiContentControllerBase<RespondToMultipleTicketsViewModel>
    {
        /// <summary>
        /// The externalCommunicationService argument is passed only to the outbound channel
        /// selection controller, which this controller creates and owns. The view model is built
        /// from both child view models, so the attachment list and channel picker shown in the
        /// dialog are the children's own state.
        /// </summary>
        public RespondToMultipleTicketsController(
            IFilesystemAccessService filesystemAccessService,
            IUserAccountService userAccountService,
            IAttachmentsController attachmentsListViewController,
            IExternalCommunicationService externalCommunicationService,
            TicketService ticketService,
            IMessageHub publisher,
            IAddMessageService addMessageService,
            IRespondToMultipleTicketsService respondToMultipleTicketsService,
            IAnhangWhitelistAggregate anhangWhitelistAggregate,
            IMessageWindowService messageWindowService)
        {
            _filesystemAccessService = filesystemAccessService;
            _userAccountService = userAccountService;
            _fileUploadControlController = attachmentsListViewController;
            _ticketService = ticketService;
            _publisher = publisher;
            _addMessageService = addMessageService;
            _respondToMultipleTicketsService = respondToMultipleTicketsService;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
            _messageWindowService = messageWindowService;
            _emailAusgangskanalSelectionController = new EmailAusgangskanalSelectionController(externalCommunicationService);
            ViewModel = new RespondToMultipleTicketsViewModel(_fileUploadControlController.ViewModel, _emailAusgangskanalSelectionController.ViewModel);
        }

        /// <summary>
        /// Child controllers are initialized before the base class, so their view models are set up
        /// before the base initialization runs.
        /// </summary>
        protected override void OnInitialize()
        {
            _fileUploadControlController.Initialize();
            _emailAusgangskanalSelectionController.Initialize();
            base.OnInitialize();
        }

        /// <summary>
        /// Same order as the synchronous path; each child is awaited in turn before the base.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            await _fileUploadControlController.InitializeAsync();
            await _emailAusgangskanalSelectionController.InitializeAsync();
            await base.OnInitializeAsync();
        }

        /// <summary>
        /// Returns true only when the transaction service reports success. Attachments are read
        /// from disk while the response set is built, so every file is loaded before any message is
        /// sent.
        /// </summary>
        internal async Task<bool> TryRespondToTicketsAsync()
        {
            var responseSet = new RespondToMultipleTicketsSet(
                ViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal.Key,
                ViewModel.TicketRecipients.Where(x => x.IsChecked).ToList(),
                ViewModel.ResponseSubject,
                ViewModel.ResponseText,
                _fileUploadControlController.GetAddedAttachments().Select(BuildAttachment).ToList(),
                ViewModel.UpdateStatusAfterwards,
                ViewModel.SelectedStatus?.GetModel());

            // Only checked recipients receive a message; their keys drive the info lookup, ticket
            // loading and publishing below.
            var checkedResponseViewModels =
                responseSet.SelectedTickets.Where(vm => vm.IsChecked).ToList();

            // ConfigureAwait(true) keeps the continuation on the captured context, because view
            // models and the message window are touched after the await.
            var externalCommunicationChannels = await ExternalCommunicationService.GetAllChannelsAsync().ConfigureAwait(true);

            // Keys go into a hash set, so a ticket appears at most once. BuildTicketResponseData
            // later uses Single on this result, so exactly one info must come back for every
            // checked ticket.
            var additionalRespondInfos = _ticketService.GetAdditionalRespondInfos(
                checkedResponseViewModels.Select(responseViewModel => responseViewModel.Key)
                                         .ToHashSet(),
                responseSet.SelectedAusgangskanalKey);

            // BuildMessages also reassigns each recipient's SelectedResponseChannel to a shared
            // instance. It runs before the transaction so the saved messages reference those
            // instances.
            var messages = BuildMessages(
                checkedResponseViewModels,
                additionalRespondInfos,
                responseSet,
                externalCommunicationChannels);

            var persistAndRespondWithTransactionService = new PersistAndRespondWithTransactionService(
                _userAccountService,
                _addMessageService,
                _respondToMultipleTicketsService);

            // Kept as a set because the status and Bearbeiter change messages are published per
            // key.
            var ticketKeys = checkedResponseViewModels.Select(x => x.Key).ToHashSet();
            ISet<Core.Domain.Ticket.Ticket> tickets =
                await _ticketService.GetTicketsAsync(
                    ticketKeys, _userAccountService.CurrentUser, _anhangWhitelistAggregate)
                                    .ConfigureAwait(true);

            // Sending and persisting happen together in this one call; only the success flag
            // decides what happens next.
            var (success, exceptions) =
                await persistAndRespondWithTransactionService
                      .SendMultipleMessagesAndSaveToDatabaseAsync(
                          responseSet.StatusToUpdateTo,
                          messages,
                          tickets,
                          externalCommunicationChannels).ConfigureAwait(true);

            // Change messages are published only after success, so listeners never refresh for
            // replies that were not sent.
            if (success)
            {
                PublishMessages(
                    tickets,
                    ticketKeys,
                    responseSet.StatusToUpdateTo,
                    new Core.Domain.User(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserDisplayName));
                return true;
            }

            // A single generic error is shown whatever failed, and the caller gets false.
            _messageWindowService.ShowMessage(
                Resources.AntwortAufMehrereTickets_Fehlermeldung_MailsKonntenNichtVersendetWerden_Text,
                Resources.AntwortAufMehrereTickets_Fehlermeldung_MailsKonntenNichtVersendetWerden_Caption,
                MessageBoxButton.Ok,
                MessageBoxIcon.Error,
                false);
            return false;
        }

        /// <summary>
        /// Turns a file picked in the attachments control into a domain attachment. The whole file
        /// is read into memory and its size is the byte count. For example, "C:\docs\offer.pdf"
        /// gives name "offer" and extension ".pdf", because Path.GetExtension keeps the dot. The
        /// attachment gets a fresh file key, and the current user is recorded as its creator.
        /// </summary>
        private CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Attachment BuildAttachment(AttachmentViewModel attachment)
        {
            var filePath = attachment.FilePath;
            var attachmentName = Path.GetFileNameWithoutExtension(filePath);
            var extension = Path.GetExtension(filePath);
            byte[] content = File.ReadAllBytes(filePath);
            var size = content.Length;
            var hash = _filesystemAccessService.GetFileHash(filePath);
            var userKey = _userAccountService.CurrentUser.BenutzerKey;

            var attachmentFile = new AttachmentFile(
                new CYLATRO.Data.Contracts.Keys.DateiKey(),
                userKey,
                attachmentName,
                extension,
                size,
                hash,
                filePath,
                content);

            return new Core.Domain.Ticket.Attachment(attachmentFile);
        }

        /// <summary>
        /// Publishes three notifications. Messages-changed is always sent for the loaded tickets.
        /// Status-changed is sent only when a target status was chosen. Bearbeiter-changed is
        /// always sent, naming the current user for every answered ticket.
        /// </summary>
        private void PublishMessages(
            ISet<Core.Domain.Ticket.Ticket> tickets,
            ISet<TicketKey> ticketKeys,
            Core.Domain.Status.StatusModel? statusToUpdateTo,
            Core.Domain.User currentUser)
        {
            _publisher.Publish(new TicketMessagesChangedMessage(tickets));

            if (statusToUpdateTo is not null)
            {
                _publisher.Publish(new TicketStatusChangedMessage(ticketKeys, statusToUpdateTo.Key, statusToUpdateTo.Name));
            }

            _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, currentUser));
        }

        /// <summary>
        /// Builds one TicketResponseData per checked recipient, in list order. The outbound
        /// channel's response channel is resolved once and shared by all of them.
        /// </summary>
        private List<TicketResponseData> BuildMessages(
            List<RespondToMultipleTicketsTicketRecipientViewModel> checkedResponseViewModels,
            IList<AdditionalRespondInfo> additionalRespondInfos,
            RespondToMultipleTicketsSet diagResult,
            (List<EmailEingangskanalModel> eingangskanaele, List<EmailAusgangskanalModel> ausgangskanaele) externalCommunicationChannels)
        {
            var currentUser = _userAccountService.CurrentUser;
            var messages = new List<TicketResponseData>();

            // DistinctBy keeps the first channel per receiver address. For example, recipients
            // with receivers a, b, a yield [a from the first recipient, b], and the third
            // recipient is later pointed at the first one's instance.
            var selectedResponseChannels =
                checkedResponseViewModels.Select(x => x.SelectedResponseChannel)
                                         .DistinctBy(x => x.Receiver)
                                         .ToList();
            var (eingangskanaele, ausgangskanaele) = externalCommunicationChannels;
            // Maps each outbound channel key to its sender address. ToDictionary throws if two
            // channels share a key.
            var mailadressesOfAusgangskanaele =
                ausgangskanaele.ToDictionary(key => key.Key, value => value.EmailAddress);
            var ausgangskanalResponseChannel =
                EnsureSameInstanceOfResponseChannel(selectedResponseChannels, diagResult, mailadressesOfAusgangskanaele);

            foreach (var responseViewModel in checkedResponseViewModels)
            {
                var responseData =
                    BuildTicketResponseData(
                        additionalRespondInfos,
                        diagResult,
                        responseViewModel,
                        selectedResponseChannels,
                        ausgangskanaele,
                        eingangskanaele,
                        ausgangskanalResponseChannel,
                        currentUser,
                        mailadressesOfAusgangskanaele);

                messages.Add(responseData);
            }

            return messages;
        }

        private TicketResponseData BuildTicketResponseData(
            IList<AdditionalRespondInfo> additionalRespondInfos,
            RespondToMultipleTicketsSet diagResult,
            RespondToMultipleTicketsTicketRecipientViewModel responseViewModel,
            List<ResponseChannelViewModel> selectedResponseChannels,
            List<EmailAusgangskanalModel> ausgangskanaele,
            List<EmailEingangskanalModel> eingangskanaele,
            ResponseChannel ausgangskanalResponseChannel,
            Wawi.UserManagement.Contracts.IUserAccount currentUser,
            Dictionary<AusgangskanalKey, string> mailadressesOfAusgangskanaele)
        {
            // Single throws when the ticket has no info or more than one.
            var additionalRespondInfo =
                additionalRespondInfos.Single(ari => ari.TicketKey == responseViewModel.Key);
            // Replaces this recipient's channel with the deduplicated instance before the factory
            // reads it.
            EnsureSameInstanceOfResponseChannel(selectedResponseChannels, responseViewModel);

            // Looks up the inbound channel that pairs with the selected outbound channel. The
            // selected key must occur exactly once among the outbound channels.
            var eingangskanalKey = MatchingImapChannelForSmtpChannelService
                                              .GetMatchingEingangskanal(ausgangskanaele.Single(ausgangskanal => ausgangskanal.Key == diagResult.SelectedAusgangskanalKey),
                                                                        eingangskanaele);

            var ticketResponseData =
                _ticketResponseDataFactory.CreateTicketResponseData(
                    responseViewModel, additionalRespondInfo, diagResult, ausgangskanalResponseChannel, eingangskanalKey);

            // A fresh rich edit server loads the HTML body and exposes its plain-text rendering;
            // it is created again for each ticket.
            var outgoingMessageRtfAsText = new RichEditDocumentServer() { HtmlText = diagResult.MessageContent }
                                                .Text;
            // Each ticket's message gets its own AttachmentFile records with new file keys. Name,
            // hash, path and contents are carried over from the shared attachment.
            var attachmentFiles =
                diagResult.AddedAttachments
                          .Select<Core.Domain.Ticket.Attachment, AttachmentFile>(GetFileDuplicate)
                          .ToList();

            // Both the plain-text and the original HTML body are passed, together with the sender
            // addresses for the outbound channels.
            var message = _outgoingMessageBuilder.CreateMessageFrom(
                ticketResponseData,
                outgoingMessageRtfAsText,
                diagResult.MessageContent,
                attachmentFiles,
                currentUser,
                mailadressesOfAusgangskanaele);
            return message;
        }

        /// <remarks>
        /// If the same user changes the selection around while responding to multiple tickets – something,
        /// which we do not restrict currently – the selected email channels will probably not have the same
        /// instance in memory, even when being the same creator. This however will cause the following
        /// insert statement to crash, because the receiver object will be interpreted as two different
        /// objects, since the object we query here is already tracked in memory at that point. That's
        /// why we assert equality for instances here first.
        /// </remarks>
        private ResponseChannel EnsureSameInstanceOfResponseChannel(
            List<ResponseChannelViewModel> responseChannelViewModels,
            RespondToMultipleTicketsSet diagResult,
            Dictionary<AusgangskanalKey, string> mailadressesOfAusgangskanaele)
        {
            // The dictionary indexer throws KeyNotFoundException if the selected outbound key is
            // not among the loaded channels.
            string adress = mailadressesOfAusgangskanaele[diagResult.SelectedAusgangskanalKey];

            // If a recipient's channel already has the outbound channel's own address as its
            // receiver, that instance is reused. This keeps the object graph holding only one
            // channel for that address.
            var viewmodel = responseChannelViewModels.FirstOrDefault(x => x.Receiver == adress);

            // No recipient uses this address, so a new email channel is made with a fresh key and
            // Availability.None.
            if (viewmodel is null)
            {
                // this receiver doesn't exist yet, so create it.

                return new ResponseChannel(
                    new AntwortkanalKey(),
                    CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.Email,
                    adress,
                    Core.Domain.Availability.None);
            }

            return viewmodel.GetResponseChannelModel();
        }

        /// <summary>
        /// First always finds a match here. The list was built from these same recipients'
        /// channels, so every recipient's receiver is in it, possibly as another recipient's
        /// instance.
        /// </summary>
        private void EnsureSameInstanceOfResponseChannel(
            List<ResponseChannelViewModel> responseChannelViewModels,
            RespondToMultipleTicketsTicketRecipientViewModel responseViewModel)
        {
            responseViewModel.SelectedResponseChannel =
                responseChannelViewModels.First(x => x.Receiver == responseViewModel.SelectedResponseChannel.Receiver);
        }

        /// <summary>
        /// Copies an attachment's file data under a new file key, so each ticket's message owns
        /// separate file records.
        /// </summary>
        private static AttachmentFile GetFileDuplicate(Core.Domain.Ticket.Attachment attachment) =>
            new AttachmentFile(
                new CYLATRO.Data.Contracts.Keys.DateiKey(),
                attachment.File.Creator,
                attachment.File.Name,
                attachment.File.Extension,
                attachment.File.Size,
                attachment.File.Hash,
                attachment.File.Path,
                attachment.File.Contents);

        /// <summary>
        /// Attachments child controller; its added files become the reply's attachments.
        /// </summary>
        private readonly IAttachmentsController _fileUploadControlController;
        private readonly TicketService _ticketService;
        private readonly IUserAccountService _userAccountService;
        private readonly IFilesystemAccessService _filesystemAccessService;
        /// <summary>
        /// Created and owned by this controller rather than injected; it supplies the selected
        /// outbound channel.
        /// </summary>
        private readonly EmailAusgangskanalSelectionController _emailAusgangskanalSelectionController;
        /// <summary>
        /// Message hub used only after a successful send to announce ticket changes.
        /// </summary>
        private readonly IMessageHub _publisher;
        private readonly IAddMessageService _addMessageService;
        private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        private readonly IMessageWindowService _messageWindowService;
        /// <summary>
        /// The factory and builder are stateless helpers created with the controller and reused for
        /// every ticket in a batch.
        /// </summary>
        private readonly TicketResponseDataFactory _ticketResponseDataFactory = new();
        private readonly OutgoingMessageBuilder _outgoingMessageBuilder = new();
    }
}
