/*
 * Manages the detail area for one selected ticket and switches the displayed view model between
 * the ticket item list and three editors: message reply, note and phone call. The constructor
 * builds four child controllers and gives the editors one shared SaveCommand bound to SaveAsync.
 * SaveAsync finds the editor for the shown view model, validates it and persists through the
 * matching Save method, then drops the draft and returns to the item list. Selecting a ticket
 * stores it in _currentTicket and pushes per-editor models to every child on the UI thread;
 * clearing it nulls them all. Flags record which editors were opened since the last selection, so
 * SynchronizeDrafts syncs only those.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using DevExpress.XtraRichEdit;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
    /// <summary>
    /// Owns the four child controllers and passes initialize, close and dispose calls on to each of
    /// them.
    /// </summary>
    public sealed class SingleTicketSelectedViewController
		: WawiContentControllerBase<SingleTicketSelectedViewModel>
	{
		private readonly IMessageWindowService _messageWindowService;
		private readonly CreateMessageController _createMessageController;
		private readonly CreateNoteController _createNoteController;
		private readonly TicketDetailsController _ticketDetailsViewController;
		private readonly CreateTelefonatController _createTelefonatController;
		private readonly IUserAccountService _userAccountService;
	    /// <summary>
	    /// Called with a freshly loaded domain ticket in TryReplyToMessage and Cancel, so the owner
	    /// can show the ticket's current Bearbeiter.
	    /// </summary>
	    private readonly Action<Core.Domain.Ticket.Ticket> _onBearbeiterChanged;
	    private readonly TicketService _ticketService;
	    private readonly IAddMessageService _addMessageService;
	    private readonly IEnsureOutputChannelExistsService _ensureOutputChannelExistsService;
	    private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;

	    /// <summary>
	    /// The ticket whose items are shown, or null when nothing is selected. The Save methods,
	    /// ForceRefreshSignaturen and IsMessagePartOfCurrentTicket check for null. ShowNoteEditor,
	    /// ShowMessageEditor, TryReplyToMessage and Cancel read it directly, so they require a
	    /// selection.
	    /// </summary>
	    private TicketForUi _currentTicket;
		/// <summary>
		/// Set from the paperbin selection. While it is true, the three IsAppend checks return
		/// false.
		/// </summary>
		private bool _paperbinFilterIsActive;
		private readonly TicketResponseDataFactory _ticketResponseDataFactory = new TicketResponseDataFactory();
		/// <summary>
		/// These three flags are set when the matching editor is shown. ResetSeenViews clears them
		/// on ticket change, cancel and deselection, and SynchronizeDrafts uses them to skip
		/// editors that were never opened.
		/// </summary>
		private bool _createMessageWasViewed;
		private bool _createNoteWasViewed;
		private bool _createTelefonatWasViewed;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly AttachmentViewModelFactory _attachmentsFactory;

        /// <summary>
        /// Raised after a reply has been sent and the ticket reloaded. It carries the reloaded
        /// ticket set.
        /// </summary>
        internal event EventHandler<TicketAnsweredEventArgs> TicketAnswered;
        /// <summary>
        /// Re-raises the details controller's event with this controller as sender.
        /// </summary>
        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

		internal SingleTicketSelectedViewController(
			IMessageHub messageHub,
			IFilesystemAccessService filesystemAccessService,
			IDialogWindowService dialogWindowService,
            IRespondToMultipleTicketsService respondToMultipleTicketsService,
            IUserAccountService userAccountService,
	        IMessageWindowService messageWindowService,
            IVorgangsDispatcher vorgangsDispatcher,
            ISignaturenService signaturenService,
            IVorgangserkennungWorker vorgangserkennungWorker,
			Action<Core.Domain.Ticket.Ticket> onBearbeiterChanged,
            TicketService ticketService,
	        IKundeBearbeitenDialogService kundeBearbeitenDialogService,
            IAddMessageService addMessageService,
            IEnsureOutputChannelExistsService ensureOutputChannelExistsService,
			IAttachmentsController createMessageAttachmentsListViewController,
			IAttachmentsController createNoteAttachmentsListViewController,
			IAttachmentsController createTelefonatAttachmentsListViewController,
            AttachmentViewModelFactory attachmentFactory,
	        EmailAusgangskanalSelectionController emailAusgangskanalSelectionController,
            RecentMetadataController recentMetadataController)
		{
            _filesystemAccessService = filesystemAccessService;
            _respondToMultipleTicketsService = respondToMultipleTicketsService;
		    _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
		    _ticketService = ticketService;
		    _addMessageService = addMessageService;
		    _ensureOutputChannelExistsService = ensureOutputChannelExistsService;
		    _attachmentsFactory = attachmentFactory;
            _onBearbeiterChanged = onBearbeiterChanged;

		    // All three editors share this one SaveCommand, so a save from any of them runs
		    // SaveAsync, which decides what to persist from the visible editor. The ResetCommand
		    // goes only to the note and phone call editors; the message editor gets a
		    // CancelMessageCommand bound to this instance instead.
		    var saveCommand = new SaveCommand(SaveAsync);
		    var resetCommand = new ResetCommand(this);

            // Each editor gets its own attachments list controller, while all of them share the
            // same attachment view model factory.
            _createMessageController = CreateMessageViewController(filesystemAccessService, dialogWindowService, userAccountService, messageWindowService, signaturenService, ticketService, saveCommand, messageHub, vorgangsDispatcher, createMessageAttachmentsListViewController, attachmentFactory, emailAusgangskanalSelectionController);
            _createNoteController = CreateNoteController(filesystemAccessService, userAccountService, ticketService, saveCommand, resetCommand, messageHub, createNoteAttachmentsListViewController, attachmentFactory);
            _createTelefonatController = CreateTelefonatController(filesystemAccessService, userAccountService, ticketService, saveCommand, resetCommand, messageHub, createTelefonatAttachmentsListViewController, attachmentFactory);
            _ticketDetailsViewController = TicketDetailsViewController(messageHub, dialogWindowService, userAccountService, vorgangsDispatcher, vorgangserkennungWorker, ticketService, kundeBearbeitenDialogService, filesystemAccessService, messageWindowService, attachmentFactory, recentMetadataController);

			// The lambda forwards every customer or supplier change from the details view to this
			// controller's own event.
			_ticketDetailsViewController.TicketKundeLieferantChanged +=
				(s, e) => OnTicketKundeLieferantChanged(e);
			
			// The view model is assigned after all children exist.
			base.ViewModel = new SingleTicketSelectedViewModel();
		}

        internal void HandlePaperbinSelectionChanged(bool eSelectedPaperbinState)
		{
			// Only stores the flag and refreshes nothing; the IsAppend checks see the new state on
			// their next call.
			_paperbinFilterIsActive = eSelectedPaperbinState;
		}

		/// <summary>
		/// Returns false without saving when no ticket is selected. Otherwise it persists the
		/// note's HTML and attachment paths under the current user. It then adds the returned note
		/// to both the UI ticket and the details model, so the list shows it without a reload.
		/// </summary>
		internal bool SaveNotizData(CreateNoteViewModel createNoteViewModel)
		{
			if (_currentTicket == null)
				return false;

			var content = createNoteViewModel.HtmlContent;
			var fileUploadViewModel = createNoteViewModel.FileUploadControlViewModel;
			// Not materialized here, unlike the phone call path, which calls ToList on its paths.
			var paths = fileUploadViewModel.GetAttachments().Select(x => x.FilePath);

			var notiz = _ticketService.CreateNoteAndAddToTicket(_currentTicket.Key, content, paths, _userAccountService.CurrentUser);
			// Builds the UI summary from the persisted note, so its key, creator and creation date
			// are the ones the ticket service returned.
			var ticketdetailsNotiz = new TicketdetailsNotiz(new ErstellerDataForUi(notiz.Ersteller.Key, notiz.Ersteller.Name), notiz.CreationDate, notiz.HasAttachments(), notiz.Key);

			_currentTicket.AddNotiz(ticketdetailsNotiz);
			_ticketDetailsViewController.AddNotizToModel(notiz);
			return true;
		}

		internal void ShowMessages()
		{
			// The view changes by swapping CurrentDisplayViewModel; the item list is the details
			// controller's view model.
			base.ViewModel.CurrentDisplayViewModel = _ticketDetailsViewController.ViewModel;
		}

		internal void ShowNoteEditor()
		{
		    // Loads the note editor content for the current ticket before the editor is shown.
		    _createNoteController.UpdateEditorContentsWith(_currentTicket.Key);
			base.ViewModel.CurrentDisplayViewModel = _createNoteController.ViewModel;
            _createNoteWasViewed = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Each child controller is owned by this instance and disposed with it.
			_createMessageController.Dispose();
			_createNoteController.Dispose();
			_createTelefonatController.Dispose();
			_ticketDetailsViewController.Dispose();
		}

	    /// <summary>
	    /// Stops early when the message controller's confirmation about preventable images in the
	    /// latest incoming message returns false. Otherwise it fills the editor from the newest
	    /// message of the UI ticket and shows the editor. It then passes the distinct processes of
	    /// all messages plus the ticket's interesting processes to the editor.
	    /// </summary>
	    internal void ShowMessageEditor(Core.Domain.Ticket.Ticket ticket)
	    {
	        ticket.ArgumentNotNull(nameof(ticket));
	        var domainTicket = ticket;

	        if (!_createMessageController.ConfirmOnPreventableImages(domainTicket.GetLatestIncomingMessage()))
	        {
	            return;
	        }
	        
	        // Takes the message with the latest Erstelldatum from _currentTicket, not from the
	        // passed domain ticket. It then fetches that message's data through the details
	        // controller for the editor.
	        var loadedMessageData = _ticketDetailsViewController.GetAlreadyLoadedMessageData(_currentTicket.Messages.MaxBy(nachricht => nachricht.Erstelldatum).Key);
            
            _createMessageController.UpdateEditorContentsAndMessageDataWith(_currentTicket.Key, _currentTicket.NeuesteEingehendeNachricht, _ticketService, _filesystemAccessService, _attachmentsFactory, loadedMessageData);

            base.ViewModel.CurrentDisplayViewModel = _createMessageController.ViewModel;

	        // DistinctBy keeps the first process for each Vorgangsbezeichnung. For example,
	        // messages linked to [A, B] and [B, C] yield A, B, C.
	        var vorgaenge = domainTicket.Messages.SelectMany(message => message.Vorgaenge).DistinctBy(vorgang => vorgang.Vorgangsbezeichnung).ToList();
	        var interessanteVorgaenge = _ticketService.GetInteressanteVorgaengeFor(_currentTicket.Key);
            _createMessageController.SetVorgaenge(vorgaenge, interessanteVorgaenge);
            _createMessageWasViewed = true;
        }

		/// <summary>
		/// Unlike the note and message editors, no content is loaded here. The phone call editor
		/// shows the model it received in SetSelectedTicket.
		/// </summary>
		internal void ShowTelefonatEditor()
		{
			base.ViewModel.CurrentDisplayViewModel = _createTelefonatController.ViewModel;
            _createTelefonatWasViewed = true;
        }

		protected override void OnClosing()
		{
			// The base closing runs first, then each child is closed in turn.
			base.OnClosing();

			_createMessageController.Close();
			_createNoteController.Close();
			_createTelefonatController.Close();
			_ticketDetailsViewController.Close();
		}

		protected override Task OnInitializeAsync()
		{
			// All five initializations start together. The returned task completes when all of
			// them finish and faults if any of them faults.
			return Task.WhenAll
			(
				base.OnInitializeAsync(),
				_createMessageController.InitializeAsync(),
				_createNoteController.InitializeAsync(),
				_createTelefonatController.InitializeAsync(),
				_ticketDetailsViewController.InitializeAsync()
			);
		}

		internal void ReloadTicketItems()
		{
			_ticketDetailsViewController.ReloadTicketItems();
		}

		/// <summary>
		/// Runs through the shared SaveCommand. Validation errors and an unsaved result both leave
		/// the editor and its draft in place.
		/// </summary>
		private async Task SaveAsync()
		{
            // The item list view model is not one of the three editors; for it,
            // GetControllerForViewModel throws instead of returning null.
            var currentController = GetControllerForViewModel(base.ViewModel.CurrentDisplayViewModel);
            if (currentController == null)
                return;

            // Validation errors are shown one per line, and the method returns before anything is
            // persisted.
            var validationResult = currentController.ValidateViewModel();
            if (validationResult.Errors.Any())
            {
                _messageWindowService.ShowMessage(string.Join(Environment.NewLine, validationResult.Errors));
                return;
            }

            var saveSucceded = false;
            // Chooses the branch from the visible-editor flags. The message branch also needs a
            // default output channel; without one, saveSucceded stays false and nothing is sent or
            // shown.
            if (base.ViewModel.IsNoteEditorVisible)
            {
                saveSucceded = SaveNotizData(_createNoteController.ViewModel);
            }
            else if (base.ViewModel.IsTelefonatEditorVisible)
            {
                saveSucceded = SaveTelefonatData(_createTelefonatController.ViewModel);
            }
            else if (base.ViewModel.IsMessageEditorVisible && _ensureOutputChannelExistsService.DefaultOutputChannelAvailable())
            {
                saveSucceded = await SaveMessageData(_createMessageController.ViewModel);
                if (!saveSucceded)
                {
                    // Only the message path reports a failure. A note or phone call save that
                    // returns false ends silently.
                    _messageWindowService.ShowMessage(Resources.NachrichtVersenden_Fehler_Text, Resources.NachrichtVersenden_Fehler_Titel, MessageBoxButton.Ok, MessageBoxIcon.Error);
                }
            }

            // On success, the editor's draft is discarded, the item list is shown again and its
            // items are reloaded.
            if (saveSucceded)
            {
                currentController.DropCurrentDraft();
                ShowMessages();
                ReloadTicketItems();
            }
        }

	    /// <summary>
	    /// Follows the same pattern as SaveNotizData for phone calls. The editor's HTML content is
	    /// passed as the subject (betreff), together with the number, direction and attachment
	    /// paths.
	    /// </summary>
	    private bool SaveTelefonatData(CreateTelefonatViewModel telefonatViewModel)
		{
			if (_currentTicket == null)
			    return false;

			var betreff = telefonatViewModel.HtmlContent;
			var telefonnummer = telefonatViewModel.Telefonnummer;
			var direction = telefonatViewModel.SelectedDirection.Value;
			var paths = telefonatViewModel.FileUploadControlViewModel.GetAttachments().Select(viewModel => viewModel.FilePath).ToList();

			var telefonat = _ticketService.CreateTelefonatAndAddToTicket(_currentTicket.Key, telefonnummer, betreff, direction, paths, _userAccountService.CurrentUser);

			// Converts the result through TicketForUiFactory, where the note path builds its UI
			// object inline.
			_currentTicket.AddTelefonat(TicketForUiFactory.CreateTelefonatFrom(telefonat));
            _ticketDetailsViewController.AddTelefonatToModel(telefonat);

		    return true;
		}

        /// <summary>
        /// Returns false when no ticket is selected or when the send-and-persist service reports
        /// failure. The ticket is reloaded only after a successful send.
        /// </summary>
        private async Task<bool> SaveMessageData(CreateMessageViewModel createMessageViewModel)
        {
            if (_currentTicket == null)
                return false;

            var currentTicketKey = _currentTicket.Key;
            // The set holds only the current key. It is passed to the send service and then used
            // to reload the ticket.
            var tickets = new HashSet<TicketKey> {currentTicketKey};
            var ausgangskanalKey = createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal.Key;

            // Single requires exactly one respond info for the one-key set; any other count
            // throws.
            var respondInfo = _ticketService.GetAdditionalRespondInfos(new HashSet<TicketKey> {currentTicketKey}, ausgangskanalKey).Single();

            var ticketResponseData = _ticketResponseDataFactory.CreateTicketResponseData(createMessageViewModel, respondInfo, currentTicketKey);

            var currentUser = _userAccountService.CurrentUser;

            // Reads each attachment fully into memory and uses the byte count as its size. Each
            // file gets a new DateiKey and the current user's key. ToList reads every file before
            // sending, so an unreadable file throws before anything goes out.
            var attachmentFiles = createMessageViewModel.FileUploadControlViewModel.GetAttachments().Select(uploadedFileViewModel =>
            {
                var fileBytes = System.IO.File.ReadAllBytes(uploadedFileViewModel.FilePath);
                var fileExtension = System.IO.Path.GetExtension(uploadedFileViewModel.FilePath);

                var fileSize = fileBytes.Length;
                var hash = _filesystemAccessService.GetFileHash(uploadedFileViewModel.FilePath);

                return new AttachmentFile(new DateiKey(), currentUser.BenutzerKey, uploadedFileViewModel.FileNameWithoutExtension, fileExtension, fileSize, hash, uploadedFileViewModel.FilePath, fileBytes);
            }).ToList();


            // A new transaction service is built for each send from the injected services.
            var persistAndRespondWithTransactionService = new PersistAndRespondWithTransactionService(_userAccountService, _addMessageService, _respondToMultipleTicketsService);
            var plainContentFromHtml = GetPlainContentFromHtml(createMessageViewModel.HtmlContent);
            // The outbound channels' mail addresses are passed to the send call together with the
            // plain and HTML bodies.
            var mailadressesOfAusgangskanaele = OutboundCommunicationService.GetMailadressesOfAusgangskanaele();
            var result = await persistAndRespondWithTransactionService.SendSingleMessageAndSaveToDatabaseAsync(ticketResponseData, plainContentFromHtml, createMessageViewModel.HtmlContent, attachmentFiles, tickets, mailadressesOfAusgangskanaele);
            if (result)
            {
                // Reloads the answered ticket for the current user. Its most recent message is
                // appended to the details model, and the reloaded set goes out with
                // TicketAnswered.
                var ticketsForUi = await _ticketService.GetTicketDataForTicketSelectionChangedAsync(tickets, currentUser.BenutzerKey);

                _ticketDetailsViewController.AddMessageToModel(ticketsForUi.Single().GetMostRecentMessage());
                RaiseTicketAnswered(ticketsForUi);
            }

            return result;
        }

        private void RaiseTicketAnswered(ISet<TicketForUi> tickets)
        {
            // The null-conditional invoke does nothing when there are no subscribers.
            TicketAnswered?.Invoke(this, new TicketAnsweredEventArgs(tickets, false));
        }

        /// <summary>
        /// Setting HtmlText on a DevExpress RichEditDocumentServer parses the HTML, and Text
        /// returns the unformatted text. That text is the plain body sent alongside the HTML.
        /// </summary>
        private string GetPlainContentFromHtml(string htmlContent)
        {
            var richText = new RichEditDocumentServer();
            richText.HtmlText = htmlContent;
            return richText.Text;
        }

        /// <summary>
        /// _currentTicket is assigned right away, but the children receive their models later on
        /// the UI thread through ExecuteAction.OnUIThread. A null ticket goes to
        /// ClearSelectedTicket instead.
        /// </summary>
        private void SetSelectedTicketInternal(TicketForUi currentTicket)
		{
			if (currentTicket != null)
			{
				_currentTicket = currentTicket;
				ExecuteAction.OnUIThread(()=>
				{
					_createNoteController.SetSelectedTicket(CreateNoteModelFactory.CreateFrom(currentTicket));
					_ticketDetailsViewController.SetSelectedTicket((TicketdetailsModelFactory.CreateFrom(currentTicket)));
					_createMessageController.SetSelectedTicket(CreateMessageModelFactory.CreateFrom(currentTicket));
					_createTelefonatController.SetSelectedTicket(CreateTelefonatModelFactory.CreateFrom(currentTicket));
				});
			}
			else
			    ClearSelectedTicket();
		}

		/// <summary>
		/// Unlike selection, clearing runs directly on the calling thread.
		/// </summary>
		private void ClearSelectedTicket()
		{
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
		/// Refreshes the message editor's signatures with data for the newest message. It does
		/// nothing when no ticket is selected.
		/// </summary>
		internal void ForceRefreshSignaturen()
		{
			if (_currentTicket == null)
				return;

			// Holds the newest message itself; its Key is read on the next line.
			var mostRecentMessageKey = _currentTicket.Messages.MaxBy(nachricht => nachricht.Erstelldatum);
			var loadedMessageData = _ticketDetailsViewController.GetAlreadyLoadedMessageData(mostRecentMessageKey.Key);

			_createMessageController.ForceRefreshSignaturen(loadedMessageData);
		}

	    /// <summary>
	    /// Claims the ticket for the current user before replying. If
	    /// TryUpdateBearbeiterForAnswering fails, a Yes/No prompt names the agent who currently
	    /// holds the ticket. Yes forces the assignment; No returns without opening the editor. The
	    /// reloaded ticket then goes to _onBearbeiterChanged and ShowMessageEditor.
	    /// </summary>
	    internal void TryReplyToMessage()
	    {
	        var ticketService = _ticketService;
	        var currentTicketKey = _currentTicket.Key;
	        var currentUser = _userAccountService.CurrentUser;
	        if (!ticketService.TryUpdateBearbeiterForAnswering(currentTicketKey, currentUser.BenutzerKey))
	        {
	            var agent = AgentService.GetCurrentAgentOfTicket(currentTicketKey);

	            var result = _messageWindowService.ShowMessage(string.Format(Resources.NachrichtVersenden_AndererBenutzerIstBearbeiter_Sicherheitsabfrage_Text, agent.Name),
	                Resources.NachrichtVersenden_AndererBenutzerIstBearbeiter_Sicherheitsabfrage_Titel,
	                MessageBoxButton.YesNo);
	            if (result == DialogResult.Yes)
	            {
	                ticketService.ForceUpdateBearbeiterForAnswering(currentTicketKey, currentUser.BenutzerKey);
	            }
	            else
	            {
	                return;
	            }
	        }

	        var tickets = ticketService.GetTickets(new HashSet<TicketKey> {currentTicketKey}, currentUser);
	        // SingleOrDefault gives null when no ticket comes back, and ShowMessageEditor rejects
	        // a null ticket through ArgumentNotNull.
	        var ticket = tickets.SingleOrDefault();
            _onBearbeiterChanged.Invoke(ticket);
	        ShowMessageEditor(ticket);
	    }

		/// <summary>
		/// Checks with the ticket service whether the assignee recorded in the UI ticket is still
		/// assigned. If not, it reloads the ticket and passes it to _onBearbeiterChanged so the
		/// owner sees the change. It then discards the visible draft and returns to the item list.
		/// </summary>
		internal void Cancel()
		{
            var ticketsForUi = _currentTicket;

            var ticketService = _ticketService;
            var benutzerAccountService = _userAccountService;

            var benutzerAccount = benutzerAccountService.CurrentUser;
            var creatorKey = ticketsForUi.HatBearbeiter ? ticketsForUi.Bearbeiter.Key : new BenutzerKey();

            if (!ticketService.IsUserCurrentlyAssigned(ticketsForUi.Key, creatorKey))
            {
                var ticket = ticketService.GetTicket(ticketsForUi.Key, benutzerAccount);
                _onBearbeiterChanged.Invoke(ticket);
            }

            DropCurrentVisibleDraftAndShowTicketItems();
		}

        /// <summary>
        /// CurrentDisplayViewModel must be null or an editor's view model, because the item list
        /// view model makes GetControllerForViewModel throw. Afterwards the viewed flags are
        /// cleared and the list is shown.
        /// </summary>
        internal void DropCurrentVisibleDraftAndShowTicketItems()
        {
            if (base.ViewModel.CurrentDisplayViewModel != null)
                GetControllerForViewModel(base.ViewModel.CurrentDisplayViewModel).DropCurrentDraft();

            ResetSeenViews();
            ShowMessages();
        }

        /// <summary>
        /// Maps a displayed view model back to its editor controller through Equals. Any other view
        /// model, including the item list, throws InvalidOperationException.
        /// </summary>
        private ITicketItemDisplayController GetControllerForViewModel(Mvvm.ViewModel.IViewModel viewModel)
        {
            if (Equals(_createTelefonatController.ViewModel, viewModel))
                return _createTelefonatController;
            
            if (Equals(_createNoteController.ViewModel, viewModel))
                return _createNoteController;

            if (Equals(_createMessageController.ViewModel, viewModel))
                return _createMessageController;

            throw new InvalidOperationException("ViewModel unknown.");
        }

        /// <summary>
        /// Runs on the UI thread and syncs drafts only for editors opened since the last reset. For
        /// example, if only the note editor was shown, only the note controller syncs.
        /// </summary>
        internal void SynchronizeDrafts()
	    {
            ExecuteAction.OnUIThread(() =>
            {
                if (_createMessageWasViewed)
                    _createMessageController.SynchronizeDraftsFromCurrentViewModelState();
                if (_createNoteWasViewed)
                    _createNoteController.SynchronizeDraftsFromCurrentViewModelState();
                if (_createTelefonatWasViewed)
                    _createTelefonatController.SynchronizeDraftsFromCurrentViewModelState();
            });
        }

        /// <summary>
        /// Hands the details controller Append commands bound to this instance, through which it
        /// can trigger the editors managed here.
        /// </summary>
        private TicketDetailsController TicketDetailsViewController(
	        IMessageHub messageHub,
	        IDialogWindowService dialogWindowService,
	        IUserAccountService userAccountService,
	        IVorgangsDispatcher vorgangsDispatcher,
	        IVorgangserkennungWorker vorgangserkennungWorker,
	        TicketService ticketService,
	        IKundeBearbeitenDialogService kundeBearbeitenDialogService,
            IFilesystemAccessService filesystemAccessService,
            IMessageWindowService messageWindowService,
            AttachmentViewModelFactory attachmentsViewModelFactory,
	        RecentMetadataController recentMetadataController)
		{
			return new TicketDetailsController(
				dialogWindowService,
				userAccountService,
				messageHub,
				new AppendNoteCommand(this),
				new AppendMessageCommand(this),
				new AppendTelefonatCommand(this),
				vorgangsDispatcher,
				vorgangserkennungWorker,
                ticketService,
                kundeBearbeitenDialogService,
                filesystemAccessService,
                messageWindowService,
                attachmentsViewModelFactory,
                recentMetadataController);
		}

		/// <summary>
		/// Only forwards its arguments; the constructor's parameter order differs from this
		/// helper's.
		/// </summary>
		private static CreateTelefonatController CreateTelefonatController(
            IFilesystemAccessService filesystemAccessService,
			IUserAccountService userAccountService,
            TicketService ticketService,
			SaveCommand saveCommand,
			ResetCommand resetCommand,
			IMessageHub messageHub,
            IAttachmentsController attachmentsListViewController,
            AttachmentViewModelFactory attachmentsFactory
            )
		{
			return new CreateTelefonatController(userAccountService, saveCommand, resetCommand, ticketService, messageHub, filesystemAccessService, attachmentsListViewController, attachmentsFactory);
		}

		/// <summary>
		/// Only forwards its arguments; the filesystem service comes first and the message hub
		/// before the commands.
		/// </summary>
		private static CreateNoteController CreateNoteController(
            IFilesystemAccessService filesystemAccessService,
			IUserAccountService userAccountService,
            TicketService ticketService,
			SaveCommand saveCommand,
			ResetCommand resetCommand,
			IMessageHub messageHub,
            IAttachmentsController attachmentsListViewController,
            AttachmentViewModelFactory attachmentsFactory
			)
		{
			return new CreateNoteController(filesystemAccessService, userAccountService, messageHub, saveCommand, resetCommand, ticketService, attachmentsListViewController, attachmentsFactory);
		}

		/// <summary>
		/// Instance method, unlike the other two factories, because CancelMessageCommand needs this
		/// controller.
		/// </summary>
		private CreateMessageController CreateMessageViewController(
			IFilesystemAccessService filesystemAccessService,
			IDialogWindowService dialogWindowService,
			IUserAccountService userAccountService,
            IMessageWindowService messageWindowService,
            ISignaturenService signaturenService,
			TicketService ticketService,
			SaveCommand saveCommand,
			IMessageHub messageHub,
            IVorgangsDispatcher vorgangsDispatcher,
            IAttachmentsController attachmentsListViewController,
            AttachmentViewModelFactory attachmentsViewModelFactory,
            EmailAusgangskanalSelectionController emailAusgangskanalSelectionController)
		{
            return new CreateMessageController(filesystemAccessService, userAccountService, messageHub, dialogWindowService, signaturenService, messageWindowService, saveCommand, new CancelMessageCommand(this), ticketService, vorgangsDispatcher, attachmentsListViewController, attachmentsViewModelFactory, emailAusgangskanalSelectionController);
        }

		/// <summary>
		/// Selects or clears the ticket, and reloads items only when a ticket was given. Because it
		/// also clears the viewed flags, a SynchronizeDrafts call made afterwards syncs nothing;
		/// drafts must be synchronized before this call.
		/// </summary>
		internal void SetSelectedTicket(TicketForUi ticket)
		{
		    SetSelectedTicketInternal(ticket);

			if (ticket != null)
				ReloadTicketItems();

            ResetSeenViews();
        }

        private void ResetSeenViews()
        {
            _createMessageWasViewed = _createNoteWasViewed = _createTelefonatWasViewed = false;
        }

        internal void SetNoTicketSelected()
        {
            // Syncs drafts before SetSelectedTicket clears the viewed flags. In the reverse order
            // no editor would sync. The ResetSeenViews call below repeats what SetSelectedTicket
            // already did.
            SynchronizeDrafts();
            SetSelectedTicket(null);
            ResetSeenViews();
        }

        internal void UpdateBearbeiterOnSelectedTickets(Core.Domain.User agentModel)
        {
            _ticketDetailsViewController.UpdateBearbeiterOnSelectedTickets(agentModel);
        }

		/// <summary>
		/// True when any key in messageIds belongs to a message of the current ticket. It is false
		/// without a selection or for an empty set.
		/// </summary>
		internal bool IsMessagePartOfCurrentTicket(ISet<TicketItemKey> messageIds)
        {
            return _currentTicket != null && _currentTicket.Messages.Any(x => messageIds.Contains(x.Key));
        }

		/// <summary>
		/// All three append checks depend only on the paperbin flag.
		/// </summary>
		internal bool IsAppendNachrichtAllowed() => !_paperbinFilterIsActive;

		internal bool IsAppendNotizAllowed() => !_paperbinFilterIsActive;

		internal bool IsAppendTelefonatAllowed() => !_paperbinFilterIsActive;

		/// <summary>
		/// True while any of the three editors is the visible view.
		/// </summary>
		internal bool IsUserCurrentlyWorkingOnTicket() => base.ViewModel.IsNoteEditorVisible || base.ViewModel.IsMessageEditorVisible || base.ViewModel.IsTelefonatEditorVisible;
        
        private void OnTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs e)
        {
            // The null-conditional invoke skips raising when there are no subscribers.
            TicketKundeLieferantChanged?.Invoke(this, e);
        }
    }
}
