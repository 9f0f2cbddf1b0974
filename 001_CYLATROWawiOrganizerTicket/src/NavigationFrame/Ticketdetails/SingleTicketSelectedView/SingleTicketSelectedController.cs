/*
 * Coordinates the single-ticket detail area, which has four child controllers: the ticket item
 * list (TicketDetailsController) and editors for messages, notes and Telefonat entries. It chooses
 * which child's view model appears in ViewModel.CurrentDisplayViewModel. Selecting a ticket stores
 * it in _currentTicket and pushes a separately built model to each child on the UI thread. All
 * three editors share one SaveCommand that routes back into SaveAsync. SaveAsync validates the
 * visible editor, persists through TicketService or a transaction service, drops the draft,
 * returns to the item list and reloads it. The "was viewed" flags limit draft synchronization to
 * editors opened since the last selection, and three events report answered tickets, Bearbeiter
 * changes and Kunde/Lieferant changes to the owner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraRichEdit;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
    public sealed class SingleTicketSelectedController : WawiContentControllerBase<SingleTicketSelectedViewModel>
    {
        private readonly IMessageWindowService _messageWindowService;
        /// <summary>
        /// Built locally rather than injected; it is used only in SaveMessageData to turn the
        /// editor state into ticket response data.
        /// </summary>
        private readonly TicketResponseDataFactory _ticketResponseDataFactory = new();

        private readonly CreateMessageController _createMessageController;
        private readonly CreateNoteController _createNoteController;
        private readonly TicketDetailsController _ticketDetailsViewController;
        private readonly CreateTelefonatController _createTelefonatController;

        private readonly IUserAccountService _userAccountService;

        private readonly TicketService _ticketService;
        private readonly IAddMessageService _addMessageService;
        private readonly EnsureOutputChannelExistsService _ensureOutputChannelExistsService;
        private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;
        /// <summary>
        /// Null while no ticket is selected; the save paths return false or InternalError in that
        /// case. It is assigned only in SetSelectedTicketInternal and cleared in
        /// ClearSelectedTicket.
        /// </summary>
        private TicketForUi _currentTicket;
        /// <summary>
        /// Set through HandlePaperbinSelectionChanged; while true, all three IsAppend...Allowed
        /// checks return false.
        /// </summary>
        private bool _paperbinFilterIsActive = false;

        /// <summary>
        /// Set when the matching editor is shown and cleared by ResetSeenViews; SynchronizeDrafts
        /// only touches editors whose flag is set.
        /// </summary>
        private bool _createMessageWasViewed;
        private bool _createNoteWasViewed;
        private bool _createTelefonatWasViewed;

        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly AttachmentViewModelFactory _attachmentsFactory;

        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;

        /// <summary>
        /// Raised after a message was sent and the ticket was reloaded, carrying the refreshed
        /// tickets.
        /// </summary>
        internal event EventHandler<TicketAnsweredEventArgs> TicketAnswered;
        /// <summary>
        /// Re-raised from the details controller's event with this controller as sender.
        /// </summary>
        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;
        /// <summary>
        /// Raised with a freshly loaded ticket whenever the Bearbeiter may have changed, in
        /// TryReplyToMessage and Cancel.
        /// </summary>
        internal event EventHandler<Core.Domain.Ticket.Ticket> BearbeiterChanged;

        public SingleTicketSelectedController(
            IMessageHub messageHub,
            IFilesystemAccessService filesystemAccessService,
            IDialogWindowService dialogWindowService,
            IRespondToMultipleTicketsService respondToMultipleTicketsService,
            IUserAccountService userAccountService,
            IMessageWindowService messageWindowService,
            IVorgangsDispatcher vorgangsDispatcher,
            ISignaturenService signaturenService,
            TicketService ticketService,
            IAddMessageService addMessageService,
            EnsureOutputChannelExistsService ensureOutputChannelExistsService,
            IAttachmentsController createMessageAttachmentsListViewController,
            AttachmentViewModelFactory attachmentFactory,
            EmailAusgangskanalSelectionController emailAusgangskanalSelectionController,
            RecentMetadataController recentMetadataController,
            IAnhangWhitelistAggregate anhangWhitelistAggregate,
            IAnhangWhitelistService anhangWhitelistService,
            TicketInformationsViewController ticketInformationsController,
            IAttachmentsController attachmentsListViewControllerForCreateNote,
            IAttachmentsController attachmentsListViewControllerForCreateTelefonat)
        {
            _filesystemAccessService = filesystemAccessService;
            _respondToMultipleTicketsService = respondToMultipleTicketsService;
            _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
            _ticketService = ticketService;
            _addMessageService = addMessageService;
            _ensureOutputChannelExistsService = ensureOutputChannelExistsService;
            _attachmentsFactory = attachmentFactory;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;

            // One SaveCommand wrapping SaveAsync is shared by all three editors, so saving from
            // any of them runs the same routine, which then picks the visible editor. The
            // ResetCommand is bound to this controller and shared by the note and Telefonat
            // editors.
            SaveCommand saveCommand = new(SaveAsync);
            ResetCommand resetCommand = new(this);

            // The helper also hands the message editor a CancelMessageCommand bound to this
            // controller.
            _createMessageController = CreateMessageViewController(filesystemAccessService, dialogWindowService,
                userAccountService, messageWindowService, signaturenService, ticketService, saveCommand, messageHub,
                vorgangsDispatcher, createMessageAttachmentsListViewController, attachmentFactory, emailAusgangskanalSelectionController);

            _createNoteController =
                new CreateNoteController(filesystemAccessService, userAccountService, messageHub, ticketService,
                    attachmentsListViewControllerForCreateNote,
                    attachmentFactory, saveCommand, resetCommand);

            _createTelefonatController = new CreateTelefonatController(userAccountService, ticketService, messageHub, filesystemAccessService,
                attachmentsListViewControllerForCreateTelefonat, attachmentFactory, saveCommand, resetCommand);

            // The helper gives the details controller Append commands bound to this controller, so
            // "append" actions in the item list lead back here.
            _ticketDetailsViewController = TicketDetailsViewController(userAccountService, vorgangsDispatcher,
                ticketService, filesystemAccessService, messageWindowService, attachmentFactory, recentMetadataController, anhangWhitelistAggregate, anhangWhitelistService, ticketInformationsController);

            // Forwarded so that owners only need to subscribe to this controller.
            _ticketDetailsViewController.TicketKundeLieferantChanged += (s, e) => OnTicketKundeLieferantChanged(e);

            ViewModel = new SingleTicketSelectedViewModel();
        }

        public override void OnDeactivate()
        {
            // The own view model is deactivated before the base class runs its deactivation.
            ViewModel.Deactivate();
            base.OnDeactivate();
        }

        internal void HandlePaperbinSelectionChanged(bool eSelectedPaperbinState)
        {
            _paperbinFilterIsActive = eSelectedPaperbinState;
        }

        /// <summary>
        /// Persists a note for the selected ticket and mirrors it locally. It returns false without
        /// saving when no ticket is selected. On success, the note returned by the service is added
        /// both to _currentTicket and to the details model, so the UI ticket and the item list stay
        /// in step with what was stored.
        /// </summary>
        internal bool SaveNotizData(CreateNoteViewModel createNoteViewModel)
        {
            if (_currentTicket == null)
            {
                return false;
            }

            string content = createNoteViewModel.HtmlContent;
            // Only file paths are handed over here; the service receives paths, not file contents.
            IEnumerable<string> filePaths = createNoteViewModel.FileUploadControlViewModel.GetAttachments().Select(x => x.FilePath);

            var note = _ticketService.CreateNoteAndAddToTicket(_currentTicket.Key, content, filePaths,
                    _userAccountService.CurrentUser);

            // The UI entry is built from the returned note, so creator, creation date and key are
            // the values the service recorded.
            var noteViewModel = new TicketdetailsNotiz(
                new ErstellerDataForUi(note.Ersteller.Key, note.Ersteller.Name),
                note.CreationDate, note.HasAttachments(), note.Key);
            _currentTicket.AddNotiz(noteViewModel);

            _ticketDetailsViewController.AddNotizToModel(note);

            return true;
        }

        internal void ShowMessages()
        {
            ViewModel.CurrentDisplayViewModel = _ticketDetailsViewController.ViewModel;
        }

        /// <summary>
        /// Requires a selected ticket, because _currentTicket.Key is read unconditionally. The
        /// editor content is refreshed for that ticket before the view switches to it.
        /// </summary>
        internal void ShowNoteEditor()
        {
            _createNoteController.UpdateEditorContentsWith(_currentTicket.Key);

            ViewModel.CurrentDisplayViewModel = _createNoteController.ViewModel;

            _createNoteWasViewed = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the four child controllers are disposed here.
            _createMessageController.Dispose();
            _createNoteController.Dispose();
            _createTelefonatController.Dispose();
            _ticketDetailsViewController.Dispose();
        }

        /// <summary>
        /// Opens the reply editor. The preventable-images confirmation runs first; if the user
        /// declines, nothing changes: the view stays, and the viewed flag is not set. The passed
        /// ticket supplies the latest incoming message and the Vorgaenge, while _currentTicket
        /// supplies the key and the newest message used to prefill the editor.
        /// </summary>
        internal void ShowMessageEditor(Core.Domain.Ticket.Ticket ticket, IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            ticket.ArgumentNotNull(nameof(ticket));

            var latestIncomingMessage = ticket.GetLatestIncomingMessage();
            if (!_createMessageController.ConfirmOnPreventableImages(latestIncomingMessage))
            {
                return;
            }

            // The newest message is chosen by Erstelldatum, and the details controller then
            // supplies its message data for prefilling.
            var latestMessageKey = _currentTicket.Messages.MaxBy(nachricht => nachricht.Erstelldatum).Key;
            var messageData = _ticketDetailsViewController.GetMessageData(latestMessageKey);

            _createMessageController.UpdateEditorContentsAndMessageDataWith( _currentTicket.Key, _currentTicket.NeuesteEingehendeNachricht, _ticketService,
                _filesystemAccessService, _attachmentsFactory, messageData, anhangWhitelistAggregate);

            ViewModel.CurrentDisplayViewModel = _createMessageController.ViewModel;
            // Collects Vorgaenge across all messages and keeps one per Vorgangsbezeichnung (the
            // first occurrence wins). For example, messages carrying A and B plus A again yield
            // the list A, B.
            var responseVorgaenge = ticket.Messages.SelectMany(message => message.Vorgaenge).DistinctBy(vorgang => vorgang.Vorgangsbezeichnung).ToList();

            var interessanteVorgaenge = _ticketService.GetInteressanteVorgaengeFor(_currentTicket.Key);
            _createMessageController.SetVorgaenge(responseVorgaenge, interessanteVorgaenge);

            _createMessageWasViewed = true;
        }

        /// <summary>
        /// Unlike the note editor, the Telefonat editor's content is not refreshed from the ticket
        /// before it is shown.
        /// </summary>
        internal void ShowTelefonatEditor()
        {
            ViewModel.CurrentDisplayViewModel = _createTelefonatController.ViewModel;

            _createTelefonatWasViewed = true;
        }

        protected override void OnClosing()
        {
            // The base closing runs first, then each child controller is closed.
            base.OnClosing();
            _createMessageController.Close();
            _createNoteController.Close();
            _createTelefonatController.Close();
            _ticketDetailsViewController.Close();
        }

        protected override Task OnInitializeAsync()
        {
            // All initializations run concurrently. The returned task completes when every one has
            // finished and faults if any of them faults.
            return Task.WhenAll(
                base.OnInitializeAsync(),
                _createMessageController.InitializeAsync(),
                _createNoteController.InitializeAsync(),
                _createTelefonatController.InitializeAsync(),
                _ticketDetailsViewController.InitializeAsync());
        }

        internal void ReloadTicketItems()
        {
            _ticketDetailsViewController.ReloadTicketItems();
        }

        /// <summary>
        /// Shared save entry for all editors. It resolves the controller behind the visible view
        /// model and validates it; on validation errors it shows the summary and saves nothing.
        /// Only when the chosen save path reports success is the draft dropped, the view switched
        /// back to the item list and the items reloaded.
        /// </summary>
        private async Task SaveAsync()
        {
            ITicketItemDisplayController currentController = GetControllerForViewModel(ViewModel.CurrentDisplayViewModel);

            if (currentController == null)
            {
                return;
            }

            var validationResult = currentController.ValidateViewModel();

            if (validationResult.Errors.Any())
            {
                _messageWindowService.ShowMessage(validationResult.GetErrorSummary(), false);
                return;
            }

            // Stays false when none of the editor flags is set, so the draft is kept in that case.
            bool success = false;
            if (ViewModel.IsNoteEditorVisible)
            {
                success = SaveNotizData(_createNoteController.ViewModel);
            }
            else if (ViewModel.IsTelefonatEditorVisible)
            {
                success = SaveTelefonatData(_createTelefonatController.ViewModel);
            }
            else if (ViewModel.IsMessageEditorVisible)
            {
                (bool eDefaultOutputChannelAvailable, IReadOnlyList<EnsureOutputChannelExistsResult> results) = _ensureOutputChannelExistsService.DefaultOutputChannelAvailable(false);

                // Passing false to DefaultOutputChannelAvailable yields availability plus one
                // result per channel. If any channel was just created, the combobox is refreshed
                // so the new Ausgangskanal becomes selectable.
                if (results.Any(x => x == EnsureOutputChannelExistsResult.AusgangskanalWurdeAngelegt))
                {
                    _createMessageController.RefreshAusgangskanaeleCombobox();
                }

                // Without a default output channel nothing is sent, success stays false, and no
                // message box is shown on this path.
                if (eDefaultOutputChannelAvailable)
                {
                    SaveMessageDataResult result = await SaveMessageData(_createMessageController.ViewModel);

                    success = result == SaveMessageDataResult.Success;

                    if (!success)
                    {
                        // A missing Ausgangskanal selection gets a warning; every other failure
                        // gets the generic error box.
                        if (result == SaveMessageDataResult.KeinAusgangspostfachSelektiert)
                        {
                            _messageWindowService.ShowMessage(Resources.NachrichtVersenden_KeinPostfachSelektiert_Text,
                                Resources.NachrichtVersenden_KeinPostfachSelektiert_Titel, MessageBoxButton.Ok,
                                MessageBoxIcon.Warning, false);
                        }
                        else
                        {
                            _messageWindowService.ShowMessage(Resources.NachrichtVersenden_UnbekannterFehler_Text,
                                Resources.NachrichtVersenden_UnbekannterFehler_Titel, MessageBoxButton.Ok,
                                MessageBoxIcon.Stop, false);
                        }
                    }
                }
            }

            // Order matters: the draft is dropped before switching views, so the editor does not
            // keep sent content.
            if (success)
            {
                currentController.DropCurrentDraft();
                ShowMessages();
                ReloadTicketItems();
            }
        }

        /// <summary>
        /// Persists a Telefonat for the selected ticket and returns false when none is selected.
        /// SelectedDirection must have a value, because .Value throws InvalidOperationException on
        /// a nullable without one.
        /// </summary>
        private bool SaveTelefonatData(CreateTelefonatViewModel telefonatViewModel)
        {
            if (_currentTicket == null)
            {
                return false;
            }

            string htmlContent = telefonatViewModel.HtmlContent;
            string telefonnummer = telefonatViewModel.Telefonnummer;

            MessageDirection direction = telefonatViewModel.SelectedDirection.Value;
            // Materialized once, so the attachment list is enumerated a single time before the
            // service call.
            List<string> filePaths = telefonatViewModel.FileUploadControlViewModel.GetAttachments()
                .Select(viewModel => viewModel.FilePath).ToList();

            // The stored Telefonat is converted for the UI ticket and then added to the details
            // model, matching the note save path.
            var telefonat = _ticketService.CreateTelefonatAndAddToTicket(_currentTicket.Key, telefonnummer, htmlContent, direction, filePaths, _userAccountService.CurrentUser);
            _currentTicket.AddTelefonat(TicketForUiFactory.CreateTelefonatFrom(telefonat));

            _ticketDetailsViewController.AddTelefonatToModel(telefonat);

            return true;
        }

        /// <summary>
        /// Sends one reply and stores it. It returns InternalError when no ticket is selected and
        /// KeinAusgangspostfachSelektiert when no Ausgangskanal is chosen, both before any channel
        /// lookup.
        /// </summary>
        private async Task<SaveMessageDataResult> SaveMessageData(CreateMessageViewModel createMessageViewModel)
        {
            if (_currentTicket == null)
            {
                return SaveMessageDataResult.InternalError;
            }

            if (createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal == null)
            {
                return SaveMessageDataResult.KeinAusgangspostfachSelektiert;
            }

            TicketKey ticketKey = _currentTicket.Key;

            // allChannels is a pair: Item1 is passed as the candidate inbound channels, and Item2
            // holds the Ausgangskanaele with Key and EmailAddress.
            var allChannels = await ExternalCommunicationService.GetAllChannelsAsync();

            var selectedChannel = createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal;

            // Single throws if the selected key is absent from Item2 or present more than once.
            var ausgangskanal = allChannels.Item2.Single(x => x.Key == selectedChannel.Key);

            // The one-element set is expected to produce exactly one respond info; Single throws
            // otherwise.
            var additionalRespondInfo = _ticketService.GetAdditionalRespondInfos(
                new HashSet<TicketKey> { ticketKey }, selectedChannel.Key).Single();

            var ticketResponseData = _ticketResponseDataFactory.CreateTicketResponseData(
                createMessageViewModel,
                additionalRespondInfo,
                ticketKey,
                MatchingImapChannelForSmtpChannelService.GetMatchingEingangskanal(ausgangskanal, allChannels.Item1));

            var currentUser = _userAccountService.CurrentUser;

            // Each attachment is read fully into memory. Its size is the byte count, and
            // Path.GetExtension keeps the leading dot; for example, a 2048-byte file "report.pdf"
            // gives ".pdf" and a size of 2048. Every file gets a new DateiKey and is attributed to
            // the current user.
            List<AttachmentFile> attachmentFiles = createMessageViewModel.FileUploadControlViewModel
                .GetAttachments().Select(uploadedFileViewModel =>
                {
                    byte[] data = File.ReadAllBytes(uploadedFileViewModel.FilePath);
                    string dateiendung = Path.GetExtension(uploadedFileViewModel.FilePath);
                    var lDateigrösse = data.Length;
                    string hashValue = _filesystemAccessService.GetFileHash(uploadedFileViewModel.FilePath);
                    return new AttachmentFile(new DateiKey(), currentUser.BenutzerKey,
                        uploadedFileViewModel.FileNameWithoutExtension, dateiendung,
                        lDateigrösse, hashValue, uploadedFileViewModel.FilePath, data);
                }).ToList();

            // A new transaction service is created for every send, from the injected user,
            // add-message and respond services.
            var service = new PersistAndRespondWithTransactionService(_userAccountService, _addMessageService,
                _respondToMultipleTicketsService);

            // Both the plain-text body derived from the HTML and the original HTML are passed to
            // the send call.
            string plainBody = GetPlainContentFromHtml(createMessageViewModel.HtmlContent);
            var ticketKeys = new HashSet<TicketKey> { ticketKey };
            // Maps each Ausgangskanal key to its e-mail address; ToDictionary throws if a key
            // occurs twice.
            var ausgangsKanaele = allChannels.Item2.ToDictionary(key => key.Key, value => value.EmailAddress);

            bool success = await service.SendSingleMessageAndSaveToDatabaseAsync(ticketResponseData, plainBody,
                createMessageViewModel.HtmlContent, attachmentFiles, ticketKeys, ausgangsKanaele, allChannels);

            // After a successful send, the ticket is reloaded for the current user. Its most
            // recent message is appended to the item list, and TicketAnswered is raised with the
            // refreshed tickets.
            if (success)
            {
                var tickets = await _ticketService.GetTicketDataForTicketSelectionChangedAsync(ticketKeys, currentUser.BenutzerKey);
                _ticketDetailsViewController.AddMessageToModel(tickets.Single().GetMostRecentMessage());
                RaiseTicketAnswered(tickets);
            }

            return success ? SaveMessageDataResult.Success : SaveMessageDataResult.InternalError;
        }

        private void RaiseTicketAnswered(ISet<TicketForUi> tickets)
        {
            // Passes the refreshed tickets with the second constructor argument set to false.
            TicketAnswered?.Invoke(this, new TicketAnsweredEventArgs(tickets, false));
        }

        private string GetPlainContentFromHtml(string htmlContent)
        {
            // RichEditDocumentServer parses the HTML, and its Text property returns the plain text
            // without markup.
            return new RichEditDocumentServer { HtmlText = htmlContent }.Text;
        }

        /// <summary>
        /// A null ticket clears the selection. Otherwise the field is set at once, and each child
        /// receives its own model built from the same ticket, dispatched through
        /// ExecuteAction.OnUIThread.
        /// </summary>
        private void SetSelectedTicketInternal(TicketForUi currentTicket)
        {
            if (currentTicket != null)
            {
                _currentTicket = currentTicket;

                ExecuteAction.OnUIThread(() =>
                {
                    _createNoteController.SetSelectedTicket(CreateNote.CreateNoteModelFactory.CreateFrom(currentTicket));
                    _ticketDetailsViewController.SetSelectedTicket(TicketdetailsModelFactory.CreateFrom(currentTicket));
                    _createMessageController.SetSelectedTicket(CreateMessage.CreateMessageModelFactory.CreateFrom(currentTicket));
                    _createTelefonatController.SetSelectedTicket(CreateTelefonat.CreateTelefonatModelFactory.CreateFrom(currentTicket));
                });

                return;
            }

            ClearSelectedTicket();
        }

        private void ClearSelectedTicket()
        {
            // Unlike the selection path, clearing runs directly on the calling thread.
            _currentTicket = null;
            _createNoteController.SetCurrentSelectedTicketNull();
            _ticketDetailsViewController.SetCurrentSelectedTicketNull();
            _createMessageController.SetCurrentSelectedTicketNull();
            _createTelefonatController.SetCurrentSelectedTicketNull();
        }

        internal void SetCustomer(CustomerModel customerModel)
        {
            _ticketDetailsViewController.SetCustomer(customerModel);
        }

        /// <summary>
        /// With a selected ticket, the editor refreshes signatures using the already-loaded data of
        /// the newest message (by Erstelldatum), together with the whitelist aggregate. Without a
        /// ticket, the parameterless overload is used.
        /// </summary>
        internal async Task ForceRefreshSignaturenAsync()
        {
            if (_currentTicket != null)
            {
                // Despite its name, this variable holds the newest message itself; its Key is read
                // on the next line.
                var latestMessageKey = _currentTicket.Messages.MaxBy(nachricht => nachricht.Erstelldatum);
                var latestLoadedMessageData = _ticketDetailsViewController.GetAlreadyLoadedMessageData(latestMessageKey.Key);

                await _createMessageController.ForceRefreshSignaturenAsync(latestLoadedMessageData, _anhangWhitelistAggregate);
            }
            else
            {
                await _createMessageController.ForceRefreshSignaturenAsync();
            }
        }

        /// <summary>
        /// Makes the current user the Bearbeiter before opening the reply editor. If the normal
        /// update fails, it forces the update when no agent is assigned. If another agent holds the
        /// ticket, it asks Yes/No naming that agent. Answering No returns without any change and
        /// without opening the editor.
        /// </summary>
        internal void TryReplyToMessage()
        {
            var ticketService = _ticketService;
            var ticketKey = _currentTicket.Key;
            var user = _userAccountService.CurrentUser;

            if (!ticketService.TryUpdateBearbeiterForAnswering(ticketKey, user.BenutzerKey))
            {
                var currenlyAssignedAgent = AgentService.GetCurrentAgentOfTicket(ticketKey);

                if (currenlyAssignedAgent == null)
                {
                    ticketService.ForceUpdateBearbeiterForAnswering(ticketKey, user.BenutzerKey);
                }
                else if (_messageWindowService.ShowMessage(
                             string.Format(Resources.NachrichtVersenden_AndererBenutzerIstBearbeiter_Sicherheitsabfrage_Text, currenlyAssignedAgent.Name),
                             Resources.NachrichtVersenden_AndererBenutzerIstBearbeiter_Sicherheitsabfrage_Titel,
                             MessageBoxButton.YesNo, false) == DialogResult.Yes)
                {
                    ticketService.ForceUpdateBearbeiterForAnswering(ticketKey, user.BenutzerKey);
                }
                else
                {
                    return;
                }
            }

            // The ticket is reloaded after the Bearbeiter update, so the event and the editor both
            // see the new assignment.
            var currentTicket = ticketService.GetTickets(new HashSet<TicketKey>() {ticketKey}, user, _anhangWhitelistAggregate)
                .SingleOrDefault();

            RaiseBearbeiterChanged(currentTicket);

            ShowMessageEditor(currentTicket, _anhangWhitelistAggregate);
        }

        private void RaiseBearbeiterChanged(Core.Domain.Ticket.Ticket ticket)
        {
            BearbeiterChanged?.Invoke(this, ticket);
        }

        /// <summary>
        /// Before discarding the draft, checks whether the ticket's recorded Bearbeiter (or a new
        /// BenutzerKey when it has none) is still assigned. If not, a fresh ticket is loaded and
        /// BearbeiterChanged is raised so listeners pick up the current assignment.
        /// </summary>
        internal void Cancel()
        {
            var ticket = _currentTicket;
            var ticketService = _ticketService;
            var user = _userAccountService.CurrentUser;

            var currentlyAssignedBearbeiteruser = ticketService.IsUserCurrentlyAssigned(ticket.Key,
                ticket.HatBearbeiter ? ticket.Bearbeiter.Key : new BenutzerKey());

            if (!currentlyAssignedBearbeiteruser)
            {
                var updatedTicket = ticketService.GetTicket(ticket.Key, user, _anhangWhitelistAggregate);
                RaiseBearbeiterChanged(updatedTicket);
            }

            DropCurrentVisibleDraftAndShowTicketItems();
        }

        /// <summary>
        /// When a view model is shown, it must belong to one of the three editors, because
        /// GetControllerForViewModel throws for any other. The viewed flags are reset before
        /// returning to the item list.
        /// </summary>
        internal void DropCurrentVisibleDraftAndShowTicketItems()
        {
            if (ViewModel.CurrentDisplayViewModel != null)
            {
                GetControllerForViewModel(ViewModel.CurrentDisplayViewModel)
                    .DropCurrentDraft();
            }

            ResetSeenViews();

            ShowMessages();
        }

        /// <summary>
        /// Matches the view model with Equals against the Telefonat, note and message editors in
        /// that order. Any other view model, including the details view, raises
        /// InvalidOperationException.
        /// </summary>
        private ITicketItemDisplayController GetControllerForViewModel(IDeprecatedViewModel viewModel)
        {
            if (Equals(_createTelefonatController.ViewModel, viewModel))
            {
                return _createTelefonatController;
            }

            if (Equals(_createNoteController.ViewModel, viewModel))
            {
                return _createNoteController;
            }

            if (Equals(_createMessageController.ViewModel, viewModel))
            {
                return _createMessageController;
            }

            throw new InvalidOperationException("ViewModel unknown.");
        }

        /// <summary>
        /// Runs on the UI thread and synchronizes drafts only for editors flagged as viewed since
        /// the last reset.
        /// </summary>
        internal void SynchronizeDrafts()
        {
            ExecuteAction.OnUIThread(() =>
            {
                if (_createMessageWasViewed)
                {
                    _createMessageController.SynchronizeDraftsFromCurrentViewModelState();
                }

                if (_createNoteWasViewed)
                {
                    _createNoteController.SynchronizeDraftsFromCurrentViewModelState();
                }

                if (_createTelefonatWasViewed)
                {
                    _createTelefonatController.SynchronizeDraftsFromCurrentViewModelState();
                }
            });
        }

        private TicketDetailsController TicketDetailsViewController(IUserAccountService userAccountService,
            IVorgangsDispatcher vorgangsDispatcher, TicketService ticketService,
            IFilesystemAccessService filesystemAccessService, IMessageWindowService messageWindowService,
            AttachmentViewModelFactory attachmentsViewModelFactory, RecentMetadataController recentMetadataController, IAnhangWhitelistAggregate anhangWhitelistAggregate, IAnhangWhitelistService anhangWhitelistService, TicketInformationsViewController ticketInformationsController)
        {
            // Each Append command is bound to this controller, so appending from the item list
            // calls back into the Show...Editor methods here.
            return new TicketDetailsController(userAccountService, new AppendNoteCommand(this), new AppendMessageCommand(this),
                new AppendTelefonatCommand(this), vorgangsDispatcher, ticketService, filesystemAccessService, messageWindowService,
                attachmentsViewModelFactory, recentMetadataController, anhangWhitelistAggregate, anhangWhitelistService, ticketInformationsController);
        }

        private CreateMessageController CreateMessageViewController(IFilesystemAccessService filesystemAccessService, IDialogWindowService dialogWindowService, IUserAccountService userAccountService, IMessageWindowService messageWindowService, ISignaturenService signaturenService, TicketService ticketService, SaveCommand saveCommand, IMessageHub messageHub, IVorgangsDispatcher vorgangsDispatcher, IAttachmentsController attachmentsListViewController, AttachmentViewModelFactory attachmentsViewModelFactory, EmailAusgangskanalSelectionController emailAusgangskanalSelectionController)
        {
            // The shared saveCommand from the constructor is passed in, so sending from the
            // message editor also ends in SaveAsync.
            return new CreateMessageController(filesystemAccessService, userAccountService, messageHub, dialogWindowService, signaturenService,
                messageWindowService, saveCommand, new CancelMessageCommand(this), ticketService, vorgangsDispatcher, attachmentsListViewController,
                attachmentsViewModelFactory, emailAusgangskanalSelectionController);
        }

        /// <summary>
        /// Items are reloaded only for a non-null ticket. The viewed flags are reset on every call,
        /// so a new selection starts with no editor marked as viewed.
        /// </summary>
        internal void SetSelectedTicket(TicketForUi ticket)
        {
            SetSelectedTicketInternal(ticket);

            if (ticket != null)
            {
                ReloadTicketItems();
            }

            ResetSeenViews();
        }

        private void ResetSeenViews()
        {
            _createMessageWasViewed = _createNoteWasViewed = _createTelefonatWasViewed = false;
        }

        /// <summary>
        /// SynchronizeDrafts is called before SetSelectedTicket(null), which clears the ticket and
        /// resets the flags that decide which editors get synchronized.
        /// </summary>
        internal void SetNoTicketSelected()
        {
            SynchronizeDrafts();
            SetSelectedTicket(null);
            ResetSeenViews();
        }

        /// <summary>
        /// Delegates to the details controller, which holds the displayed Bearbeiter.
        /// </summary>
        internal void UpdateBearbeiterOnSelectedTickets(User agentModel)
        {
            _ticketDetailsViewController.UpdateBearbeiterOnSelectedTickets(agentModel);
        }

        internal bool IsMessagePartOfCurrentTicket(ISet<TicketItemKey> messageIds)
        {
            // False when no ticket is selected or the set is empty; otherwise true as soon as one
            // message key of the current ticket is in the set.
            return _currentTicket != null && _currentTicket.Messages.Any(x => messageIds.Contains(x.Key));
        }

        internal bool IsAppendNachrichtAllowed()
        {
            // The message, note and Telefonat checks all depend only on the paper-bin filter.
            return !_paperbinFilterIsActive;
        }

        internal bool IsAppendNotizAllowed()
        {
            return !_paperbinFilterIsActive;
        }

        internal bool IsAppendTelefonatAllowed()
        {
            return !_paperbinFilterIsActive;
        }

        internal bool IsUserCurrentlyWorkingOnTicket()
        {
            // True while any of the three editors is the visible view.
            return ViewModel.IsNoteEditorVisible || ViewModel.IsMessageEditorVisible || ViewModel.IsTelefonatEditorVisible;
        }

        private void OnTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs e)
        {
            // Re-raised with this controller as sender instead of the details controller.
            TicketKundeLieferantChanged?.Invoke(this, e);
        }
    }
}
