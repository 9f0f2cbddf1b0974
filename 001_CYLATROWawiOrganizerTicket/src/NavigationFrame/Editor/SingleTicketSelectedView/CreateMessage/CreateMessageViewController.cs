/*
 * Drives the reply editor for a selected ticket. It fills a view model with response channels
 * taken from the ticket's messages and from stored drafts, with a subject that starts with the
 * ticket's id prefix, and with default content built from the latest incoming message. It then
 * sends the reply through the respond service. Unsent input is kept in an in-memory draft list
 * keyed by ticket: SetCurrentlySelectedTickets saves the input for the outgoing selection,
 * switches the selection and restores the draft for the new one, and PersistDrafts writes the list
 * out. The channel data source reads the selection and the drafts, so it is refreshed after the
 * selection changes. Many operations act only when exactly one ticket is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    public class CreateMessageViewController : WawiContentControllerBase<CreateMessageViewModel>, IDraftableView
    {
        /// <summary>
        /// Channels offered for To, Cc and Bcc, filled from GetAvailableResponseChannels each time
        /// the data source is refreshed.
        /// </summary>
        private readonly ObservableDataSource<ResponseChannelViewModel> _availableResponseChannelsDatasource;
        private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;
        private readonly IUserAccountService _userAccountService;
        private readonly IDraftService _draftService;
        private readonly ISignaturenService _signaturenService;
        private readonly PredefinedAnswersButtonController _predefinedAnswersButtonController;
        /// <summary>
        /// Signatures of the current user, filled by GetUserSignatures; SetFallbackContent picks
        /// one by mailbox key.
        /// </summary>
        private readonly ObservableDataSource<UserSignature> _userSignatures;

        /// <summary>
        /// Drafts for all tickets of the current user; SaveCurrentAsDraft removes a ticket's
        /// existing draft before adding the new one.
        /// </summary>
        private readonly List<MessageDraft> _drafts = new List<MessageDraft>();

        /// <summary>
        /// Replaced as a whole by SetCurrentlySelectedTickets; it starts empty, so the constructor
        /// passes null to the view model as its ticket.
        /// </summary>
        private List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Ticket> _currentlySelectedTickets = new List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Ticket>();

        /// <summary>
        /// Builds the upload control, commands and predefined-answer button and wires them into a
        /// new view model; no data is loaded here, that happens in OnInitializeAsync.
        /// </summary>
        internal CreateMessageViewController(
            IFileUploadFileSystemService fileSystemService,
            IUserAccountService userAccountService,
            IDialogWindowService dialogWindowService,
            IRespondToMultipleTicketsService respondToMultipleTicketsService,
            IDraftService draftService,
            ISignaturenService signaturenService,
            IPredefinedAnswerService predefinedAnswerService,
            ITicketService ticketService,
            IMessageWindowService messageWindowService,
            SaveCommand saveCommand,
            ResetCommand resetCommand)
        {
            _userAccountService = userAccountService;
            _respondToMultipleTicketsService = respondToMultipleTicketsService;
            _draftService = draftService;
            _signaturenService = signaturenService;

            _userSignatures = new ObservableDataSource<UserSignature>(GetUserSignatures);
            _availableResponseChannelsDatasource = new ObservableDataSource<ResponseChannelViewModel>(GetAvailableResponseChannels);

            var fileUploadControlController = new FileUploadControlController(fileSystemService, userAccountService, ticketService);
            var createMessageViewCommands = new CreateMessageViewCommands(saveCommand, resetCommand);

            _predefinedAnswersButtonController = new PredefinedAnswersButtonController(predefinedAnswerService, userAccountService, dialogWindowService, messageWindowService);
            // Choosing a stored predefined answer overwrites the whole message body, quoted text
            // included.
            _predefinedAnswersButtonController.ExistingPredefinedAnswerSelected += OnPredefinedAnswerClicked;

            ViewModel = new CreateMessageViewModel(
                _availableResponseChannelsDatasource,
                fileUploadControlController.ViewModel,
                createMessageViewCommands,
                _currentlySelectedTickets.FirstOrDefault(),
                _predefinedAnswersButtonController.ViewModel);
        }

        /// <summary>
        /// Sends the reply for the single selected ticket and returns the service's result; it
        /// returns false without sending when the selection is not exactly one ticket or validation
        /// reports any error.
        /// </summary>
        public async Task<bool> SaveInputAsync()
        {
            if (_currentlySelectedTickets.Count != 1)
            {
                return false;
            }

            var currentTicket = _currentlySelectedTickets[0];

            var viewModel = ViewModel;
            var validationResult = viewModel.Validator.ValidateObject(viewModel);

            if (validationResult.Errors.Any())
            {
                return false;
            }

            // A primary channel of another type becomes null; if no Cc or Bcc list is selected, an
            // empty list is sent instead, and entries of other types are dropped by OfType.
            var responseChannel = (viewModel.SelectedResponseChannel as ResponseChannelViewModel)?.GetResponseChannelModel();
            var copyChannels = viewModel.SelectedCopyChannels?.OfType<ResponseChannelViewModel>().Select(x => x.GetResponseChannelModel()).ToList()
                               ?? new List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.ResponseChannel>();
            var blindCopyChannels = viewModel.SelectedBlindCopyChannels?.OfType<ResponseChannelViewModel>().Select(x => x.GetResponseChannelModel()).ToList()
                                    ?? new List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.ResponseChannel>();

            // One ticket item carries the channels, and attachments go as full file paths.
            var ticketItem = new RespondToMultipleTicketsItem(
                new List<RespondToMultipleTicketsItem.TicketItem>
                {
                    new RespondToMultipleTicketsItem.TicketItem(currentTicket.Key, responseChannel, copyChannels, blindCopyChannels)
                },
                viewModel.Subject,
                viewModel.MessageContent,
                viewModel.FileUploadControlViewModel.AttachedFiles.Select(x => x.EntireFilePath).ToList(),
                false,
                null);

            // The draft is removed before the send is awaited, so it is gone even when the service
            // returns false.
            RemoveDraftForCurrentTicket();

            return await _respondToMultipleTicketsService.RespondToTicketsAndSaveToDatabaseAsync(ticketItem, new List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Ticket> { currentTicket }, true);
        }

        private List<UserSignature> GetUserSignatures()
        {
            // Only the current user's signatures are requested.
            return _signaturenService.GetByUsers(new List<BenutzerKey> { _userAccountService.CurrentUser.BenutzerKey });
        }

        private void OnPredefinedAnswerClicked(object sender, PredefinedAnswerViewModel e)
        {
            ReplaceMessageContents(e.AnswerContent);
        }

        /// <summary>
        /// Starts the channel refresh, base initialization, predefined-answer loading and signature
        /// refresh together and completes when all four have finished; drafts are loaded
        /// synchronously while these run.
        /// </summary>
        protected override Task OnInitializeAsync()
        {
            var getXDataPromise = _availableResponseChannelsDatasource.RefreshDataAsync();
            var superPromise = base.OnInitializeAsync();
            var getPredefinedAnswersTask = _predefinedAnswersButtonController.InitializeAsync();
            var getUserSignaturesPromise = _userSignatures.RefreshDataAsync();

            LoadDraftsFromDatabase();

            return Task.WhenAll(getXDataPromise, superPromise, getPredefinedAnswersTask, getUserSignaturesPromise);
        }

        /// <summary>
        /// Builds the selectable channels. Example: messages answered to a@x, a@x and b@x, with one
        /// channel of type None, give two entries, a@x and b@x. If a draft also holds a@x, the
        /// final DistinctBy on Receiver drops the draft copy because the ticket's entries come
        /// first in the concatenation.
        /// </summary>
        private IEnumerable<ResponseChannelViewModel> GetAvailableResponseChannels()
        {
            if (_currentlySelectedTickets.Count != 1)
            {
                return new List<ResponseChannelViewModel>();
            }

            var ticketResponseChannels = _currentlySelectedTickets
                .First()
                .Messages
                .Select(message => message.ResponseChannel)
                .Where(responseChannel => responseChannel.Type != OutputChannelType.None && !string.IsNullOrEmpty(responseChannel.ResponseAddress))
                .DistinctBy(responseChannel => responseChannel.ResponseAddress)
                .Select(responseChannel => new ResponseChannelViewModel(responseChannel));

            var draftResponseChannels = GetResponseChannelsFromDraft();

            return ticketResponseChannels.Concat(draftResponseChannels).DistinctBy(responseChannelViewModel => responseChannelViewModel.Receiver);
        }

        /// <summary>
        /// Collects the To, Cc and Bcc channels of drafts for the selected ticket so that addresses
        /// typed into a draft stay selectable; the caller removes duplicates.
        /// </summary>
        private IEnumerable<ResponseChannelViewModel> GetResponseChannelsFromDraft()
        {
            if (_currentlySelectedTickets.Count != 1)
            {
                return new ResponseChannelViewModel[0];
            }

            // Null channels are skipped because a draft may have no primary channel.
            var draftResponseChannels = _drafts
                .Where(x => x.TicketKey == _currentlySelectedTickets.Single().Key)
                .Select(x => x.ResponseChannel)
                .Where(x => x != null);

            var draftCcResponseChannels = _drafts
                .Where(x => x.TicketKey == _currentlySelectedTickets.Single().Key)
                .SelectMany(x => x.CcChannels)
                .Where(x => x != null);

            var draftBccResponseChannels = _drafts
                .Where(x => x.TicketKey == _currentlySelectedTickets.Single().Key)
                .SelectMany(x => x.BccChannels)
                .Where(x => x != null);

            return
                draftResponseChannels
                    .Concat(draftCcResponseChannels)
                    .Concat(draftBccResponseChannels)
                    .Select(x => new ResponseChannelViewModel(x));
        }

        internal void ReplaceMessageContents(string predefinedAnswerContent)
        {
            ViewModel.MessageContent = predefinedAnswerContent;
        }

        /// <summary>
        /// Sets the header from the ticket's UniqueId; the header is left unchanged unless exactly
        /// one ticket is selected.
        /// </summary>
        internal void RefreshUi()
        {
            if (_currentlySelectedTickets.Count != 1)
            {
                return;
            }

            var ticket = _currentlySelectedTickets[0];

            ViewModel.Header = string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_Antworten_Header, ticket.UniqueId);
        }

        /// <summary>
        /// Expects zero or one selected ticket. It picks the available channel whose Receiver
        /// equals the address of the ticket's most recent message, and gives null when there is no
        /// ticket, no message or no match.
        /// </summary>
        private void SetResponseChannelToLastIncoming()
        {
            var currentlySelectedTicket = _currentlySelectedTickets.SingleOrDefault();

            var responseChannel = currentlySelectedTicket == null
                ? null
                : _availableResponseChannelsDatasource.FirstOrDefault(x => x.Receiver == currentlySelectedTicket.GetMostRecentMessage()?.ResponseChannel.ResponseAddress);

            ViewModel.SelectedResponseChannel = responseChannel;
        }

        /// <summary>
        /// Builds the default body: two blank lines to type into, the signature whose mailbox key
        /// matches the incoming message's outgoing channel key, meta lines joined by &lt;br /&gt;,
        /// two more blank lines and the quoted incoming HTML. It dereferences the selected ticket
        /// and its latest incoming message without null checks.
        /// </summary>
        private void SetFallbackContent()
        {
            var currentlySelectedTicket = _currentlySelectedTickets.SingleOrDefault();

            var lastIncomingMessage = currentlySelectedTicket.GetLatestIncomingMessage();

            var sentSignature = _userSignatures.FirstOrDefault(x => x.PostfachKey == lastIncomingMessage.EmailAusgangskanalKey);

            // Without a matching signature, nothing is inserted, not even the trailing line
            // breaks.
            var metaInformationHtml = sentSignature == null
                ? string.Empty
                : sentSignature.SignatureHtml + "<br /><br />";

            // Messages without HTML quote an empty HTML document instead.
            var messageContent = lastIncomingMessage.HtmlContent ?? "<html><body /></html>";

            var metaInformationContent = new List<string>();

            // User-created tickets show only the creation time and the subject; others also show
            // the sender address, and their time line uses the sent wording.
            if (currentlySelectedTicket.IsUserCreated)
            {
                metaInformationContent.Add(string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_TicketBeantworten_Editor_Metainformationen_ErstelltHtmlMask, lastIncomingMessage.SentDate.ToLongDateString(), lastIncomingMessage.SentDate.ToLongTimeString()));
                metaInformationContent.Add(string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_TicketBeantworten_Editor_Metainformationen_BetreffHtmlMask, EncodeHtmlText(lastIncomingMessage.Subject)));
            }
            else
            {
                metaInformationContent.Add(string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_TicketBeantworten_Editor_Metainformationen_AbsenderHtmlMask, EncodeHtmlText(lastIncomingMessage.ResponseChannel.ResponseAddress)));
                metaInformationContent.Add(string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_TicketBeantworten_Editor_Metainformationen_GesendetHtmlMask, lastIncomingMessage.SentDate.ToLongDateString(), lastIncomingMessage.SentDate.ToLongTimeString()));
                metaInformationContent.Add(string.Format(CYLATRO_Wawi_Organizer_Ticket.Ticketdetails_TicketBeantworten_Editor_Metainformationen_BetreffHtmlMask, EncodeHtmlText(lastIncomingMessage.Subject)));
            }

            var metaInformationContentAsString = string.Join("<br />", metaInformationContent);

            string fallbackMessageContent = "<br /><br />" + metaInformationHtml + metaInformationContentAsString + "<br /><br />" + messageContent;

            ViewModel.MessageContent = fallbackMessageContent;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and HtmlEncode escapes characters such
        /// as &lt; and &amp;, so a subject like "a&lt;b" is shown as text rather than parsed as
        /// markup.
        /// </summary>
        private static string EncodeHtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Takes the subject of the ticket's first message, which is null when there is no message,
        /// or empty when there is no ticket; the ticket-id prefix is added later by
        /// SetCurrentlySelectedTickets, not here.
        /// </summary>
        private void SetFallbackSubject()
        {
            var ticket = _currentlySelectedTickets.SingleOrDefault();

            ViewModel.Subject = ticket == null
                ? string.Empty
                : ticket.GetInitialMessage()?.Subject.ToString();
        }

        /// <summary>
        /// Replaces all input with defaults: channel from the latest message, subject, quoted
        /// content, no attachments. It then drops the ticket's draft so RestoreDraft will not bring
        /// the old input back, and clears shown validation errors.
        /// </summary>
        internal void ResetViewModel()
        {
            SetResponseChannelToLastIncoming();
            SetFallbackSubject();
            SetFallbackContent();
            ClearAttachments();

            RemoveDraftForCurrentTicket();

            ResetValidation();
        }

        private void ResetValidation()
        {
            ViewModel.AssignValidationResult(ValidationConstants.NoError());
        }

        private void ClearAttachments()
        {
            ViewModel.FileUploadControlViewModel.AttachedFiles.Clear();
        }

        /// <summary>
        /// Order matters: the draft is saved while the old selection is still set, because
        /// SaveCurrentAsDraft keys it by that ticket, and the channels are refreshed before
        /// RestoreDraft looks up the draft's addresses among them.
        /// </summary>
        internal void SetCurrentlySelectedTickets(List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Ticket> tickets, bool saveAndRestoreDrafts)
        {
            if (saveAndRestoreDrafts)
            {
                SaveCurrentAsDraft();
            }

            _currentlySelectedTickets = tickets;
            _availableResponseChannelsDatasource.RefreshData();

            if (saveAndRestoreDrafts)
            {
                RestoreDraft();
            }

            // Validation rules follow the first ticket, or null when the list is empty.
            ViewModel.UpdateValidationRules(tickets.FirstOrDefault());

            // Example: UniqueId 42 gives the prefix "(42) " of length 5. The subject "Re: x"
            // becomes "(42) Re: x", and a null subject becomes "(42) ". A subject that already
            // starts with the prefix is kept, so switching back to a ticket does not add it twice.
            if (_currentlySelectedTickets.Count == 1)
            {
                var ticket = _currentlySelectedTickets[0];
                var ticketPrefix = "(" + ticket.UniqueId + ") ";
                
                if (ViewModel.Subject == null || !ViewModel.Subject.StartsWith(ticketPrefix))
                {
                    ViewModel.Subject = ticketPrefix + ViewModel.Subject;
                }

                // The mask requires the escaped prefix followed by at most 998 minus the prefix
                // length characters, 993 in the example, so the whole subject stays within 998
                // characters.
                ViewModel.SubjectMask = Regex.Escape(ticketPrefix) + ".{0," + (998 - ticketPrefix.Length) + "}";

                // This runs after RestoreDraft, so the primary channel is always set from the
                // latest message, replacing a channel restored from the draft.
                SetResponseChannelToLastIncoming();
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on Receiver among the view model's channels; gives null when
        /// the address is not offered.
        /// </summary>
        private ResponseChannelViewModel GetResponseChannel(string adress)
        {
            return ViewModel.AvailableMessageChannels.FirstOrDefault(x => x.Receiver == adress);
        }

        /// <summary>
        /// Appends to the list without clearing it first.
        /// </summary>
        public void LoadDraftsFromDatabase()
        {
            _drafts.AddRange(_draftService.LoadDraftMessages(_userAccountService.CurrentUser.BenutzerKey));
        }

        /// <summary>
        /// Snapshots the current input as the draft of the single selected ticket and replaces any
        /// earlier draft for it. A null subject or content is stored as an empty string, and
        /// attachments are rewrapped with new keys around the same files.
        /// </summary>
        public void SaveCurrentAsDraft()
        {
            if (_currentlySelectedTickets.Count == 1)
            {
                var draftAttachments = ViewModel.FileUploadControlViewModel.AttachedFiles.Select(x =>
                        new MessageDraftAttachment(new MessageDraftAttachmentKey(), x.FileNameWithExtension,
                            new MessageAttachment(new NachrichtAnhangKey(), x.TicketAttachment.File)))
                    .ToList();

                var responseChannel = (ViewModel.SelectedResponseChannel as ResponseChannelViewModel)?.GetResponseChannelModel();
                var copyChannels = ViewModel.SelectedCopyChannels?.OfType<ResponseChannelViewModel>().Select(x => x.GetResponseChannelModel()).ToList()
                                   ?? new List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.ResponseChannel>();
                var blindCopyChannels = ViewModel.SelectedBlindCopyChannels?.OfType<ResponseChannelViewModel>().Select(x => x.GetResponseChannelModel()).ToList()
                                        ?? new List<global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.ResponseChannel>();

                var draft = new MessageDraft(new MessageDraftKey(), _currentlySelectedTickets.Single().Key, ViewModel.Subject ?? string.Empty,
                    ViewModel.MessageContent ?? string.Empty, responseChannel, copyChannels, blindCopyChannels, draftAttachments);

                RemoveDraftForCurrentTicket();

                _drafts.Add(draft);
            }
        }

        /// <summary>
        /// Removes every draft whose key matches the selected ticket; does nothing when no ticket
        /// is selected.
        /// </summary>
        public void RemoveDraftForCurrentTicket()
        {
            if (_currentlySelectedTickets.Any())
            {
                _drafts.RemoveAll(x => x.TicketKey == _currentlySelectedTickets.Single().Key);
            }
        }

        public void PersistDrafts()
        {
            // Writes the whole list, drafts for every ticket, for the current user.
            _draftService.SaveMessageDrafts(_drafts, _userAccountService.CurrentUser.BenutzerKey);
        }

        /// <summary>
        /// Loads the selected ticket's draft into the view model, or resets to defaults when that
        /// ticket has none. When the draft list is empty, nothing is changed and the previous input
        /// stays.
        /// </summary>
        public void RestoreDraft()
        {
            if (_drafts.Any() && _currentlySelectedTickets.Count == 1)
            {
                var draft = _drafts.FirstOrDefault(x => x.TicketKey == _currentlySelectedTickets.Single().Key);
                if (draft == null)
                {
                    ResetViewModel();
                    return;
                }

                // A draft without a primary channel leaves the current selection as it is.
                if (draft.ResponseChannel != null)
                {
                    ViewModel.SelectedResponseChannel = GetResponseChannel(draft.ResponseChannel.ResponseAddress);
                }

                ViewModel.Subject = draft.Subject;
                ViewModel.MessageContent = draft.Content;

                var selectedCcChannelViewModels = new List<ResponseChannelViewModel>();
                // Addresses that are not among the available channels map to null; OfType<object>
                // below drops those nulls, so only offered channels are restored.
                foreach (var responseChannel in draft.CcChannels)
                {
                    var selectedCcChannelViewModel = GetResponseChannel(responseChannel.ResponseAddress);
                    selectedCcChannelViewModels.Add(selectedCcChannelViewModel);
                }

                ViewModel.SelectedCopyChannels = selectedCcChannelViewModels.OfType<object>().ToList();

                var selectedBccChannelViewModels = new List<ResponseChannelViewModel>();
                foreach (var responseChannel in draft.BccChannels)
                {
                    var selectedBccChannel = GetResponseChannel(responseChannel.ResponseAddress);
                    selectedBccChannelViewModels.Add(selectedBccChannel);
                }

                ViewModel.SelectedBlindCopyChannels = selectedBccChannelViewModels.OfType<object>().ToList();

                // Each stored attachment gets a new key around the same file content.
                var uploadedFileViewModels = new List<UploadedFileViewModel>();
                foreach (var attachment in draft.Attachments)
                {
                    var uploadedFileViewModel =
                        new UploadedFileViewModel(new MessageAttachment(new NachrichtAnhangKey(), attachment.Attachment.File));
                    uploadedFileViewModels.Add(uploadedFileViewModel);
                }

                // Clearing first stops attachments of the previously shown ticket from carrying
                // over.
                ViewModel.FileUploadControlViewModel.Clear();
                ViewModel.FileUploadControlViewModel.AddFilesToCurrentlyUploadedAttachments(uploadedFileViewModels);
            }
        }

        /// <summary>
        /// Reloads the signatures so that SetFallbackContent uses the current set.
        /// </summary>
        public void ForceRefreshSignatures()
        {
            _userSignatures.RefreshData();
        }
    }
}
