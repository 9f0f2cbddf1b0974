/*
 * Sends one reply to several selected tickets at once. The controller owns an attachments
 * controller and an outgoing-channel selection controller, and its own view model wraps both of
 * their view models. TryRespondToTicketsAsync collects the dialog state into a set and loads the
 * channels and the extra reply info for each ticket. It then builds one outgoing message per
 * checked ticket and passes the messages, the tickets and the optional status to a transaction
 * service that sends and saves them. On success it publishes change messages on the hub; on
 * failure it shows an error box and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraRichEdit;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketMessage;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsController : CYLATRO.Wawi.Contracts.Mvcvm.Controller.WawiContentControllerBase<RespondToMultipleTicketsViewModel>
    {
        #region Fields
        
        /// <summary>
        /// Supplies the attachment view model that is embedded in this controller's view model, and
        /// the added files that are read when the reply is sent.
        /// </summary>
        private readonly IAttachmentsController _fileUploadControlController;
        /// <summary>
        /// Both helpers are created per controller instance rather than injected, and they are used
        /// only while the messages are built.
        /// </summary>
        private readonly TicketResponseDataFactory _ticketResponseDataFactory = new ();
        private readonly OutgoingMessageBuilder _outgoingMessageBuilder = new ();
        
        private readonly TicketService _ticketService;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly IUserAccountService _userAccountService;
        private readonly EmailAusgangskanalSelectionController _emailAusgangskanalSelectionController;
        private readonly IMessageHub _publisher;
        private readonly IAddMessageService _addMessageService;
        private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        
        private readonly IMessageWindowService _messageWindowService;
        
        #endregion
        
        #region Constructor
        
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
            // Built here from the injected communication service, so the selection controller's
            // lifetime follows this controller.
            _emailAusgangskanalSelectionController = new EmailAusgangskanalSelectionController(externalCommunicationService);
            _ticketService = ticketService;
            _publisher = publisher;
            _addMessageService = addMessageService;
            _respondToMultipleTicketsService = respondToMultipleTicketsService;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
            _messageWindowService = messageWindowService;
            
            // The view model is composed from the child view models, so both child controllers
            // must exist before this assignment.
            ViewModel = new RespondToMultipleTicketsViewModel(_fileUploadControlController.ViewModel,
                _emailAusgangskanalSelectionController.ViewModel);
        }
        
        #endregion

        #region Initialization

        /// <summary>
        /// Children are initialized before the base so that their view models are ready when the
        /// base initialization runs.
        /// </summary>
        protected override void OnInitialize()
        {
            _fileUploadControlController.Initialize();
            _emailAusgangskanalSelectionController.Initialize();
            
            base.OnInitialize();
        }

        protected override async Task OnInitializeAsync()
        {
            // ConfigureAwait(true) resumes on the captured context, which keeps later view model
            // access on the UI thread.
            await _fileUploadControlController.InitializeAsync().ConfigureAwait(true);
            await _emailAusgangskanalSelectionController.InitializeAsync().ConfigureAwait(true);

            await base.OnInitializeAsync().ConfigureAwait(true);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when the transaction service reports a successful send; any other
        /// outcome shows an error box and returns false.
        /// </summary>
        internal async Task<bool> TryRespondToTicketsAsync()
        {
            var currentUser = new Core.Contracts.Shared.User(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserDisplayName);
            
            // Only recipients with IsChecked set are included. The status is passed only when
            // UpdateStatusAfterwards is on, otherwise null, and a null status later skips the
            // status-changed message. Attachments are read from disk here, so an unreadable file
            // throws before anything is sent.
            var diagResult = new RespondToMultipleTicketsSet(
                ViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal.Key,
                ViewModel.TicketRecipients.Where(x => x.IsChecked).ToList(),
                ViewModel.ResponseSubject,
                ViewModel.ResponseText,
                _fileUploadControlController.GetAddedAttachments().Select(BuildAttachment).ToList(),
                ViewModel.UpdateStatusAfterwards,
                ViewModel.UpdateStatusAfterwards ? ViewModel.SelectedStatus?.GetModel() : null);

            var checkedResponseViewModels = diagResult.SelectedTickets.Where(vm => vm.IsChecked).ToList();
            
            // Returns a tuple of incoming and outgoing channel lists, used both to build the
            // messages and by the send step.
            var externalCommunicationChannels = await ExternalCommunicationService.GetAllChannelsAsync().ConfigureAwait(true);

            // BuildTicketResponseData looks this info up with Single, so each checked ticket needs
            // exactly one entry.
            var additionalRespondInfos = _ticketService.GetAdditionalRespondInfos(
                new HashSet<Data.Contracts.Keys.Ticketsystem.TicketKey>(checkedResponseViewModels.Select(responseViewModel => responseViewModel.Key)),
                diagResult.SelectedAusgangskanalKey);

            var messagesToSend = BuildMessages(checkedResponseViewModels, additionalRespondInfos, diagResult, externalCommunicationChannels);

            var persistAndRespondWithTransactionService = new PersistAndRespondWithTransactionService(
                _addMessageService,
                _respondToMultipleTicketsService);

            var ticketKeys = checkedResponseViewModels.Select(x => x.Key).ToHashSet();
            // The loaded aggregates are both sent with the messages and published afterwards.
            var tickets = _ticketService.GetTickets(ticketKeys, _userAccountService.CurrentUser, _anhangWhitelistAggregate);
            
            // The second element of the returned tuple is discarded; only the success flag decides
            // the outcome.
            var (sentSuccessfully, _) = await persistAndRespondWithTransactionService.SendMultipleMessagesAndSaveToDatabaseAsync(diagResult.StatusToUpdateTo, messagesToSend, tickets, externalCommunicationChannels, currentUser.Key).ConfigureAwait(true);

            if (sentSuccessfully)
            {
                // Publishing happens only after a successful send, so listeners never see changes
                // for a failed reply.
                PublishMessages(tickets, ticketKeys, diagResult.StatusToUpdateTo, currentUser);
                return true;
            }

            _messageWindowService.ShowMessage(
                Resources.AntwortAufMehrereTickets_Fehlermeldung_MailsKonntenNichtVersendetWerden_Text,
                Resources.AntwortAufMehrereTickets_Fehlermeldung_MailsKonntenNichtVersendetWerden_Caption,
                MessageBoxButton.Ok,
                MessageBoxIcon.Error);
            return false;
        }
        
        /// <summary>
        /// Reads the whole file into memory and takes the size from the byte count read. For
        /// example, a path ending in report.pdf gives name "report" and extension ".pdf", because
        /// Path.GetExtension keeps the dot. The file gets a new default DateiKey.
        /// </summary>
        private Attachment BuildAttachment(AttachmentViewModel attachment)
        {
            var path = attachment.FilePath;
            
            var name = Path.GetFileNameWithoutExtension(path);
            var extension = Path.GetExtension(path);
            var content = File.ReadAllBytes(path);
            var size = content.Length;
            var hash = _filesystemAccessService.GetFileHash(path);
            var userId = _userAccountService.CurrentUser.BenutzerKey;

            return new Attachment(new AttachmentFile(new Data.Contracts.Keys.DateiKey(), userId, name, extension, size, hash, path, content));
        }

        /// <summary>
        /// The messages-changed and editor-changed messages are always sent; the status message
        /// only when a status was chosen.
        /// </summary>
        private void PublishMessages(ISet<TicketAggregate> tickets, ISet<Data.Contracts.Keys.Ticketsystem.TicketKey> ticketKeys, IStatusAggregate statusToUpdateTo, Core.Contracts.Shared.User currentUser)
        {
            _publisher.Publish(new TicketMessagesChangedMessage(tickets));

            if (statusToUpdateTo != null)
            {
                _publisher.Publish(new TicketStatusChangedMessage(ticketKeys, statusToUpdateTo.StatusKey, statusToUpdateTo.Name));
            }
                
            _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, currentUser));
        }

        /// <summary>
        /// Receivers are deduplicated with DistinctBy, which keeps the first instance per receiver.
        /// Three tickets answering a, b and a yield two channel view models, a and b. ToDictionary
        /// throws if two outgoing channels share a key identifier.
        /// </summary>
        private List<TicketResponseData> BuildMessages(List<RespondToMultipleTicketsTicketRecipientViewModel> checkedResponseViewModels, IList<AdditionalRespondInfo> additionalRespondInfos, RespondToMultipleTicketsSet diagResult, (IList<EmailEingangskanalModel>, IList<EmailAusgangskanalModel>) externalCommunicationChannels)
        {
            var currentUser = new Core.Contracts.Shared.User(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserDisplayName);
            var result = new List<TicketResponseData>();
            
            var responseChannels = checkedResponseViewModels
                .Select(x => x.SelectedResponseChannel)
                .DistinctBy(x => x.Receiver).ToList();
            
            var (eingangskanaele, ausgangskanaele) = externalCommunicationChannels;
            var mailadressesOfAusgangskanaele = ausgangskanaele.ToDictionary(key => new Data.Contracts.Keys.Ticketsystem.AusgangskanalKey(key.Key.Identifier), value => value.EmailAddress);
            // Computed once and shared by every ticket's response data.
            var ausgangskanalResponseChannel = EnsureSameInstanceOfResponseChannel(responseChannels, diagResult, mailadressesOfAusgangskanaele);
            
            foreach (var responseViewModel in checkedResponseViewModels)
            {
                var responseData = BuildTicketResponseData(additionalRespondInfos, diagResult, responseViewModel, responseChannels, ausgangskanaele, eingangskanaele, ausgangskanalResponseChannel, currentUser, mailadressesOfAusgangskanaele);
                result.Add(responseData);
            }

            return result;
        }

        /// <summary>
        /// Builds the data for a single ticket, converts the HTML body to plain text, and gives the
        /// ticket its own copies of the attachment files.
        /// </summary>
        private TicketResponseData BuildTicketResponseData(IList<AdditionalRespondInfo> additionalRespondInfos, RespondToMultipleTicketsSet diagResult, RespondToMultipleTicketsTicketRecipientViewModel responseViewModel, List<ResponseChannelViewModel> selectedResponseChannels, IList<EmailAusgangskanalModel> ausgangskanaele, IList<EmailEingangskanalModel> eingangskanaele, ResponseChannel ausgangskanalResponseChannel, Core.Contracts.Shared.User currentUser, Dictionary<Data.Contracts.Keys.Ticketsystem.AusgangskanalKey, string> mailadressesOfAusgangskanaele)
        {
            // Throws if the ticket has no entry or more than one entry in the reply info.
            var info = additionalRespondInfos.Single(ari => ari.TicketKey == responseViewModel.Key);
            // Swaps the ticket's selected channel for the shared deduplicated instance with the
            // same receiver, so tickets answering the same address hold the same object.
            EnsureSameInstanceOfResponseChannel(selectedResponseChannels, responseViewModel);
            // Single throws if the selected outgoing key matches no listed outgoing channel, or
            // matches more than one.
            var eingangskanalKey = MatchingImapChannelForSmtpChannelService.GetMatchingEingangskanal(ausgangskanaele.Single(ausgangskanal => ausgangskanal.Key.Identifier == diagResult.SelectedAusgangskanalKey.Identifier), eingangskanaele);

            var ticketResponseData = _ticketResponseDataFactory.CreateTicketResponseData(responseViewModel, info, diagResult, ausgangskanalResponseChannel, eingangskanalKey);
            
            // The rich edit server turns the HTML body into plain text; the builder receives both
            // the plain and the HTML form.
            var message = new RichEditDocumentServer { HtmlText = diagResult.MessageContent }.Text;
            
            // Each message gets fresh AttachmentFile objects with new keys instead of sharing one
            // file instance across tickets.
            var attachments = diagResult.AddedAttachments.Select(GetFileDuplicate).ToList();

            var responseData = _outgoingMessageBuilder.CreateMessageFrom(ticketResponseData, message, diagResult.MessageContent, attachments, currentUser, mailadressesOfAusgangskanaele);
            return responseData;
        }

        /// <summary>
        /// Looks up the sender address of the selected outgoing channel. If a recipient's receiver
        /// equals that address, that instance is reused. Otherwise a new email channel is created
        /// with a default key and Availability.None. The indexer throws KeyNotFoundException if the
        /// selected key is missing.
        /// </summary>
        private ResponseChannel EnsureSameInstanceOfResponseChannel(List<ResponseChannelViewModel> responseChannelViewModels, RespondToMultipleTicketsSet diagResult, Dictionary<Data.Contracts.Keys.Ticketsystem.AusgangskanalKey, string> mailadressesOfAusgangskanaele)
        {
            var adress = mailadressesOfAusgangskanaele[diagResult.SelectedAusgangskanalKey];
               
            // string.Equals here is ordinal and case-sensitive, so addresses that differ only in
            // case do not match.
            var matchingResponseChannelViewModel = responseChannelViewModels.FirstOrDefault(x => string.Equals(x.Receiver, adress));

            if (matchingResponseChannelViewModel == null)
            {
                return new ResponseChannel(new Data.Contracts.Keys.Ticketsystem.AntwortkanalKey(), OutputChannelType.Email, adress, Availability.None);
            }

            return matchingResponseChannelViewModel.GetResponseChannelModel();
        }

        private void EnsureSameInstanceOfResponseChannel(List<ResponseChannelViewModel> responseChannelViewModels, RespondToMultipleTicketsTicketRecipientViewModel responseViewModel)
        {
            // First always finds a match, because the list was built from these same checked
            // recipients' selected channels.
            responseViewModel.SelectedResponseChannel = responseChannelViewModels.First(x => string.Equals(x.Receiver, responseViewModel.SelectedResponseChannel.Receiver));
        }

        /// <summary>
        /// Copies every field except the key, which is a new default DateiKey, so each ticket's
        /// message holds a distinct file object.
        /// </summary>
        private static AttachmentFile GetFileDuplicate(Attachment attachment)
        {
            return new AttachmentFile(
                new Data.Contracts.Keys.DateiKey(),
                attachment.File.Creator,
                attachment.File.Name,
                attachment.File.Extension,
                attachment.File.Size,
                attachment.File.Hash,
                attachment.File.Path,
                attachment.File.Contents);
        }

        #endregion
    }
}
