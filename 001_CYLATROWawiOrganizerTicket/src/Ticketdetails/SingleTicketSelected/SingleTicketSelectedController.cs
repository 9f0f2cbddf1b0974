/*
 * Hosts the view for one selected ticket and switches it between the ticket's message list and
 * three editors for replying by e-mail, adding a note or logging a phone call, by setting the view
 * model's CurrentDisplayViewModel to a child controller's view model. The constructor builds the
 * four child controllers through TicketControllerBuilder and gives all three editors one
 * SaveCommand bound to SaveAsync, so saving must first work out which editor is visible. The
 * selected ticket is kept in _currentTicket and pushed to every child when it changes, and
 * per-editor "was viewed" flags decide which editors have their drafts synchronized. Replying
 * first claims the ticket for the current user, asking for confirmation if another agent holds it,
 * and then opens the message editor. Events pass answered tickets, contact changes from the
 * details view and changed agents up to the owner of this controller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraRichEdit;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketMessage;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
	/// <summary>
	/// Child views are shown by assigning CurrentDisplayViewModel, and the IsNoteEditorVisible,
	/// IsTelefonatEditorVisible and IsMessageEditorVisible flags of the view model decide which
	/// save path SaveAsync takes.
	/// </summary>
	public sealed class SingleTicketSelectedController : WawiContentControllerBase<SingleTicketSelectedViewModel>
	{
		private readonly IMessageWindowService _messageWindowService;

		private readonly CreateMessageController _createMessageController;

		private readonly CreateNoteController _createNoteController;

		private readonly TicketDetailsController _ticketDetailsViewController;

		private readonly CreateTelefonatController _createTelefonatController;

		private readonly IUserAccountService _userAccountService;

		private readonly TicketService _ticketService;

		private readonly IAddMessageService _addMessageService;

		private readonly EnsureOutputChannelExistsService _ensureOutputChannelExistsService;

		private readonly IRespondToMultipleTicketsService _respondToMultipleTicketsService;

		private readonly IFilesystemAccessService _filesystemAccessService;

		/// <summary>
		/// Null while no ticket is selected; written only by SetSelectedTicketInternal and
		/// ClearSelectedTicket. The save methods check for null, but ShowNoteEditor,
		/// ShowMessageEditor, TryReplyToMessage and Cancel read it directly, so they must only run
		/// while a ticket is selected.
		/// </summary>
		private TicketForUi? _currentTicket;

		private readonly TicketResponseDataFactory _ticketResponseDataFactory = new TicketResponseDataFactory();

		private readonly TicketControllerBuilder _ticketControllerBuilder = new TicketControllerBuilder();

		/// <summary>
		/// When true, all three append commands report that they cannot execute, so no note, call
		/// or reply can be started.
		/// </summary>
		private bool _paperbinFilterIsActive;

		/// <summary>
		/// Set when the matching editor is shown and cleared by ResetSeenViews; SynchronizeDrafts
		/// only touches editors whose flag is set, so editors never opened for the current ticket
		/// keep their drafts untouched.
		/// </summary>
		private bool _createMessageWasViewed;

		private bool _createNoteWasViewed;

		private bool _createTelefonatWasViewed;

		private readonly AttachmentViewModelFactory _attachmentsFactory;

		private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;

		/// <summary>
		/// Raised after a reply was sent and the ticket reloaded, carrying the refreshed ticket
		/// set.
		/// </summary>
		internal event EventHandler<TicketAnsweredEventArgs>? TicketAnswered;

		/// <summary>
		/// Re-raises the details controller's event so listeners only need to subscribe to this
		/// controller.
		/// </summary>
		internal event EventHandler<TicketAnsprechpartnerChangedEventArgs>? TicketKundeLieferantChanged;

		/// <summary>
		/// Raised with a freshly loaded aggregate whenever the agent (Bearbeiter) of the ticket was
		/// changed or found to differ.
		/// </summary>
		internal event EventHandler<TicketAggregate>? BearbeiterChanged;

		public override void OnDeactivate()
		{
			// The view model is deactivated before the base class runs its own deactivation.
			base.ViewModel.Deactivate();
			base.OnDeactivate();
		}

		/// <summary>
		/// The note and phone call editors share one ResetCommand, while the message editor gets a
		/// CancelMessageCommand instead. The ticket details controller receives its append commands
		/// from CreateTicketDetailsCommands, whose CanExecute checks read _paperbinFilterIsActive.
		/// </summary>
		public SingleTicketSelectedController(IMessageHub messageHub, IFilesystemAccessService filesystemAccessService, IDialogWindowService dialogWindowService, IRespondToMultipleTicketsService respondToMultipleTicketsService, IUserAccountService userAccountService, IMessageWindowService messageWindowService, IVorgangsDispatcher vorgangsDispatcher, ISignaturenService signaturenService, TicketService ticketService, IAddMessageService addMessageService, EnsureOutputChannelExistsService ensureOutputChannelExistsService, IAttachmentsController createMessageAttachmentsListViewController, AttachmentViewModelFactory attachmentFactory, EmailAusgangskanalSelectionController emailAusgangskanalSelectionController, CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata.RecentMetadataController recentMetadataController, IAnhangWhitelistAggregate anhangWhitelistAggregate, IAnhangWhitelistService anhangWhitelistService, TicketInformationsViewController ticketInformationsController, IAttachmentsController attachmentsListViewControllerForCreateNote, IAttachmentsController attachmentsListViewControllerForCreateTelefonat, OffeneSendungenSelectionController offeneSendungenSelectionController, IServicedeskCoreConnector servicedeskCoreConnectorService)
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
			// One instance for all three editors; SaveAsync decides from the visible editor what
			// is actually saved.
			SaveCommand saveCommand = new SaveCommand(SaveAsync);
			ResetCommand resetCommand = new ResetCommand(this);
			_createMessageController = _ticketControllerBuilder.CreateMessageViewController(filesystemAccessService, dialogWindowService, userAccountService, messageWindowService, signaturenService, ticketService, saveCommand, messageHub, vorgangsDispatcher, createMessageAttachmentsListViewController, attachmentFactory, emailAusgangskanalSelectionController, offeneSendungenSelectionController, new CancelMessageCommand(this));
			_createNoteController = _ticketControllerBuilder.CreateNoteController(messageHub, filesystemAccessService, userAccountService, ticketService, attachmentFactory, attachmentsListViewControllerForCreateNote, saveCommand, resetCommand);
			_createTelefonatController = _ticketControllerBuilder.CreateTelefonatController(messageHub, filesystemAccessService, userAccountService, attachmentsListViewControllerForCreateTelefonat, saveCommand, resetCommand);
			_ticketDetailsViewController = _ticketControllerBuilder.CreateTicketDetailsViewController(userAccountService, vorgangsDispatcher, ticketService, filesystemAccessService, messageWindowService, attachmentFactory, recentMetadataController, anhangWhitelistAggregate, anhangWhitelistService, ticketInformationsController, servicedeskCoreConnectorService, CreateTicketDetailsCommands());
			// Contact changes made in the details view are forwarded through this controller's own
			// TicketKundeLieferantChanged event.
			_ticketDetailsViewController.TicketKundeLieferantChanged += delegate(object? s, TicketAnsprechpartnerChangedEventArgs e)
			{
				OnTicketKundeLieferantChanged(e);
			};
			base.ViewModel = new SingleTicketSelectedViewModel();
			// The four children are registered with the base controller; initialization, closing
			// and disposal are still forwarded to them explicitly below.
			AddChildControllers(_createMessageController, _createNoteController, _createTelefonatController, _ticketDetailsViewController);
		}

		internal void HandlePaperbinSelectionChanged(bool eSelectedPaperbinState)
		{
			_paperbinFilterIsActive = eSelectedPaperbinState;
		}

		/// <summary>
		/// Persists the note through TicketService, then builds a TicketdetailsNotiz from the
		/// returned Note and adds it to both the cached ticket and the details model, so the list
		/// shows it without reloading. Returns false without saving when no ticket is selected.
		/// </summary>
		internal bool SaveNotizData(CreateNoteViewModel createNoteViewModel)
		{
			if (_currentTicket == null)
			{
				return false;
			}
			string htmlContent = createNoteViewModel.HtmlContent;
			// Only the file paths of the attachments are passed on; reading the files is left to
			// TicketService.
			IEnumerable<string> filePathsOfUploadedAttachments = createNoteViewModel.FileUploadControlViewModel.GetAttachments().Select((AttachmentViewModel x) => x.FilePath);
			Note note = _ticketService.CreateNoteAndAddToTicket(_currentTicket.Key, htmlContent, filePathsOfUploadedAttachments, _userAccountService.CurrentUser);
			TicketdetailsNotiz item = new TicketdetailsNotiz(new ErstellerDataForUi(note.Ersteller.Key, note.Ersteller.Name), note.CreationDate, note.HasAttachments(), note.Key);
			_currentTicket.AddNotiz(item);
			_ticketDetailsViewController.AddNotizToModel(note);
			return true;
		}

		internal void ShowMessages()
		{
			base.ViewModel.CurrentDisplayViewModel = _ticketDetailsViewController.ViewModel;
		}

		internal void ShowNoteEditor()
		{
			// Loads the note editor's contents for the selected ticket before the view is switched
			// to it.
			_createNoteController.UpdateEditorContentsWith(_currentTicket.Key);
			base.ViewModel.CurrentDisplayViewModel = _createNoteController.ViewModel;
			_createNoteWasViewed = true;
		}

		protected override void Dispose(bool disposing)
		{
			_createMessageController.Dispose();
			_createNoteController.Dispose();
			_createTelefonatController.Dispose();
			_ticketDetailsViewController.Dispose();
		}

		/// <summary>
		/// Opens the reply editor unless the user declines the warning about preventable images in
		/// the latest incoming message, in which case the view stays as it is and the editor is not
		/// marked as viewed. The editor is prefilled from the newest message by Erstelldatum, and
		/// it receives the processes (Vorgaenge) linked to the ticket's messages together with the
		/// ones TicketService marks as interesting.
		/// </summary>
		internal void ShowMessageEditor(TicketAggregate ticket, TicketForUi currentTicket, IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			CodeGuard.ArgumentNotNull(ticket, "ticket");
			TicketAggregate ticketAggregate = ticket;
			if (!_createMessageController.ConfirmOnPreventableImages(ticketAggregate.GetLatestIncomingMessage()))
			{
				return;
			}
			TicketdetailsNachricht lastMessage = currentTicket.Messages.MaxBy((TicketdetailsNachricht nachricht) => nachricht.Erstelldatum);
			TicketdetailsNachrichtMitInhalt nachrichtMitInhalt = _ticketDetailsViewController.GetMessageData(lastMessage);
			_createMessageController.UpdateEditorContentsAndMessageDataWith(currentTicket.Key, currentTicket.Kunde?.KundeKey, currentTicket.NeuesteEingehendeNachricht, _ticketService, _filesystemAccessService, _attachmentsFactory, nachrichtMitInhalt, anhangWhitelistAggregate);
			base.ViewModel.CurrentDisplayViewModel = _createMessageController.ViewModel;
			// DistinctBy keeps the first process per Vorgangsbezeichnung, so if two messages are
			// both linked to a process with the same label, the editor lists it once.
			List<ZugeordneterVorgang> zugeordneteVorgaenge = ticketAggregate.Messages.SelectMany((Message message) => message.Vorgaenge)
				.DistinctBy((ZugeordneterVorgang vorgang) => vorgang.Vorgangsbezeichnung)
				.ToList();
			IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge = _ticketService.GetInteressanteVorgaengeFor(_currentTicket.Key);
			_createMessageController.SetVorgaenge(zugeordneteVorgaenge, interessanteVorgaenge);
			_createMessageWasViewed = true;
		}

		internal void ShowTelefonatEditor()
		{
			base.ViewModel.CurrentDisplayViewModel = _createTelefonatController.ViewModel;
			_createTelefonatWasViewed = true;
		}

		/// <summary>
		/// The base closing logic runs first, then each child is closed.
		/// </summary>
		protected override void OnClosing()
		{
			base.OnClosing();
			_createMessageController.Close();
			_createNoteController.Close();
			_createTelefonatController.Close();
			_ticketDetailsViewController.Close();
		}

		protected override Task OnInitializeAsync()
		{
			// All five initializations start at once; the returned task completes when every one
			// of them has completed.
			return Task.WhenAll(base.OnInitializeAsync(), _createMessageController.InitializeAsync(), _createNoteController.InitializeAsync(), _createTelefonatController.InitializeAsync(), _ticketDetailsViewController.InitializeAsync());
		}

		internal void ReloadTicketItems()
		{
			_ticketDetailsViewController.ReloadTicketItems();
		}

		/// <summary>
		/// Handles the shared SaveCommand. Validation errors of the visible editor are shown as one
		/// summary and stop the save. Notes and phone calls are stored synchronously, while a reply
		/// first needs a usable default output channel and is then sent asynchronously. Only a
		/// successful save drops the editor's draft, returns to the message list and reloads the
		/// ticket items.
		/// </summary>
		private async Task SaveAsync()
		{
			ITicketItemDisplayController? currentController = GetControllerForViewModel(base.ViewModel.CurrentDisplayViewModel);
			if (currentController == null)
			{
				return;
			}
			ValidationResult result = currentController.ValidateViewModel();
			if (result.Errors.Any())
			{
				_messageWindowService.ShowMessage(result.GetErrorSummary(), false);
				return;
			}
			bool success = false;
			if (base.ViewModel.IsNoteEditorVisible)
			{
				success = SaveNotizData(_createNoteController.ViewModel);
			}
			else if (base.ViewModel.IsTelefonatEditorVisible)
			{
				success = SaveTelefonatData(_createTelefonatController.ViewModel);
			}
			else if (base.ViewModel.IsMessageEditorVisible)
			{
				// If a missing output channel was created during this check, the editor's channel
				// combobox is refreshed so the new channel can be picked. The reply is only sent
				// when the check reports success.
				var (wasSuccessful, results) = _ensureOutputChannelExistsService.DefaultOutputChannelAvailable(standardPostausgangRequired: false);
				if (results.Any((EnsureOutputChannelExistsResult x) => x == EnsureOutputChannelExistsResult.AusgangskanalWurdeAngelegt))
				{
					_createMessageController.RefreshAusgangskanaeleCombobox();
				}
				if (wasSuccessful)
				{
					SaveMessageDataResult resultAfterSaving = await SaveMessageDataAsync(_createMessageController.ViewModel);
					success = resultAfterSaving == SaveMessageDataResult.Success;
					if (!success)
					{
						// A missing outgoing mailbox gets its own message; ResponseFailed and
						// InternalError both end in the generic error message.
						if (resultAfterSaving == SaveMessageDataResult.KeinAusgangspostfachSelektiert)
						{
							_messageWindowService.ShowMessage(Resources.NachrichtVersenden_KeinPostfachSelektiert_Text, Resources.NachrichtVersenden_KeinPostfachSelektiert_Titel, MessageBoxButton.OK, MessageBoxIcon.Hand, envokeSync: false);
						}
						else
						{
							_messageWindowService.ShowMessage(Resources.NachrichtVersenden_UnbekannterFehler_Text, Resources.NachrichtVersenden_UnbekannterFehler_Titel, MessageBoxButton.OK, MessageBoxIcon.Error, envokeSync: false);
						}
					}
				}
			}
			if (success)
			{
				currentController.DropCurrentDraft();
				ShowMessages();
				ReloadTicketItems();
			}
		}

		/// <summary>
		/// Stores the call with its number, direction and attachment paths, then adds the created
		/// Telefonat to the cached ticket and the details model. Returns false without saving when
		/// no ticket is selected.
		/// </summary>
		private bool SaveTelefonatData(CreateTelefonatViewModel telefonatViewModel)
		{
			if (_currentTicket == null)
			{
				return false;
			}
			string htmlContent = telefonatViewModel.HtmlContent;
			string telefonnummer = telefonatViewModel.Telefonnummer;
			MessageDirection messageDirection = telefonatViewModel.SelectedDirection.Value;
			List<string> files = (from viewModel in telefonatViewModel.FileUploadControlViewModel.GetAttachments()
				select viewModel.FilePath).ToList();
			Telefonat telefonat = _ticketService.CreateTelefonatAndAddToTicket(_currentTicket.Key, telefonnummer, htmlContent, messageDirection, files, _userAccountService.CurrentUser);
			_currentTicket.AddTelefonat(TicketForUiFactory.CreateTelefonatFrom(telefonat));
			_ticketDetailsViewController.AddTelefonatToModel(telefonat);
			return true;
		}

		/// <summary>
		/// Sends the reply through PersistAndRespondWithTransactionService and stores it. Returns
		/// InternalError without a ticket, KeinAusgangspostfachSelektiert without a chosen channel,
		/// ResponseFailed when sending fails and Success otherwise. On success the ticket is
		/// reloaded, its newest message is added to the details view and TicketAnswered is raised.
		/// </summary>
		private async Task<SaveMessageDataResult> SaveMessageDataAsync(CreateMessageViewModel createMessageViewModel)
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
			User userToSendMessage = new User(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserDisplayName);
			// ConfigureAwait(true) resumes on the captured context, because the code after each
			// await reads view models and updates child controllers.
			var (emailEingangskanaele, emailAusgangskanaele) = await ExternalCommunicationService.GetAllChannelsAsync().ConfigureAwait(continueOnCapturedContext: true);
			EmailAusgangskanalViewModel ausgangskanal = createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal;
			// Single throws unless exactly one loaded outgoing channel has the identifier of the
			// channel chosen in the editor.
			EmailAusgangskanalModel selectedAusgangskanal = emailAusgangskanaele.Single((EmailAusgangskanalModel x) => x.Key.Identifier == ausgangskanal.Key.Identifier);
			// Respond info is requested for just this ticket and channel, and Single expects
			// exactly one result back.
			AdditionalRespondInfo additionalRespondInfo = _ticketService.GetAdditionalRespondInfos(new HashSet<TicketKey>(1) { ticketKey }, ausgangskanal.Key).Single();
			// The incoming channel paired with the chosen SMTP channel is looked up and passed
			// into the response data.
			TicketResponseData mailResponseData = _ticketResponseDataFactory.CreateTicketResponseData(createMessageViewModel, additionalRespondInfo, ticketKey, MatchingImapChannelForSmtpChannelService.GetMatchingEingangskanal(selectedAusgangskanal, emailEingangskanaele));
			IUserAccount currentUser = _userAccountService.CurrentUser;
			// Each attachment is read fully into memory; its size is the byte count read, for
			// example 2048 bytes for a 2 KB file, the hash comes from the filesystem service and
			// every file gets a new DateiKey.
			List<AttachmentFile> attachments = createMessageViewModel.FileUploadControlViewModel.GetAttachments().Select(delegate(AttachmentViewModel uploadedFileViewModel)
			{
				byte[] content = File.ReadAllBytes(uploadedFileViewModel.FilePath);
				string extension = Path.GetExtension(uploadedFileViewModel.FilePath);
				int size = content.Length;
				string hash = _filesystemAccessService.GetFileHash(uploadedFileViewModel.FilePath);
				return new AttachmentFile(new DateiKey(), currentUser.BenutzerKey, uploadedFileViewModel.FileNameWithoutExtension, extension, size, hash, uploadedFileViewModel.FilePath, content);
			}).ToList();
			PersistAndRespondWithTransactionService mailSendingService = new PersistAndRespondWithTransactionService(_addMessageService, _respondToMultipleTicketsService);
			string emailContentPlainText = GetPlainContentFromHtml(createMessageViewModel.HtmlContent);
			HashSet<TicketKey> ticketKeys = new HashSet<TicketKey>(1) { ticketKey };
			// Maps every outgoing channel identifier to its e-mail address; ToDictionary throws if
			// two channels share an identifier.
			Dictionary<AusgangskanalKey, string> dictionary = emailAusgangskanaele.ToDictionary((EmailAusgangskanalModel key) => new AusgangskanalKey(key.Key.Identifier), (EmailAusgangskanalModel value) => value.EmailAddress);
			bool isSuccess = await mailSendingService.SendSingleMessageAndSaveToDatabaseAsync(mailResponseData, emailContentPlainText, createMessageViewModel.HtmlContent, attachments, ticketKeys, dictionary, (emailEingangskanaele, emailAusgangskanaele), userToSendMessage).ConfigureAwait(continueOnCapturedContext: true);
			if (isSuccess)
			{
				ISet<TicketForUi> ticket = await _ticketService.GetTicketDataForTicketSelectionChangedAsync(ticketKeys, currentUser.BenutzerKey).ConfigureAwait(continueOnCapturedContext: true);
				_ticketDetailsViewController.AddMessageToModel(ticket.Single().GetMostRecentMessage());
				// Drafts are not synchronized from these contents, because the reply has just been
				// sent.
				RaiseTicketAnswered(ticket);
			}
			return (!isSuccess) ? SaveMessageDataResult.ResponseFailed : SaveMessageDataResult.Success;
		}

		private void RaiseTicketAnswered(ISet<TicketForUi> tickets)
		{
			this.TicketAnswered?.Invoke(this, new TicketAnsweredEventArgs(tickets, syncContentsToDraft: false));
		}

		/// <summary>
		/// Loads the HTML into a DevExpress RichEditDocumentServer and reads its Text property,
		/// which gives the plain-text version sent together with the HTML body.
		/// </summary>
		private string GetPlainContentFromHtml(string htmlContent)
		{
			RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer();
			richEditDocumentServer.HtmlText = htmlContent;
			return richEditDocumentServer.Text;
		}

		/// <summary>
		/// A non-null ticket is cached, and each child then receives its own model built from it on
		/// the UI thread. Null clears the selection in every child directly on the calling thread.
		/// </summary>
		private void SetSelectedTicketInternal(TicketForUi? currentTicket)
		{
			if (currentTicket != null)
			{
				_currentTicket = currentTicket;
				ExecuteAction.OnUIThread(delegate
				{
					_createNoteController.SetSelectedTicket(CreateNoteModelFactory.CreateFrom(currentTicket));
					_ticketDetailsViewController.SetSelectedTicket(TicketdetailsModelFactory.CreateFrom(currentTicket));
					_createMessageController.SetSelectedTicket(CreateMessageModelFactory.CreateFrom(currentTicket));
					_createTelefonatController.SetSelectedTicket(CreateTelefonatModelFactory.CreateFrom(currentTicket));
				});
			}
			else
			{
				ClearSelectedTicket();
			}
		}

		/// <summary>
		/// Every child is told to drop its selection so that none of them keeps showing or editing
		/// the previous ticket.
		/// </summary>
		private void ClearSelectedTicket()
		{
			_currentTicket = null;
			_createNoteController.SetCurrentSelectedTicketNull();
			_ticketDetailsViewController.SetCurrentSelectedTicketNull();
			_createMessageController.SetCurrentSelectedTicketNull();
			_createTelefonatController.SetCurrentSelectedTicketNull();
		}

		internal void SetCustomer(IKontaktModel customerModel)
		{
			_ticketDetailsViewController.SetCustomer(customerModel);
		}

		/// <summary>
		/// With a selected ticket, the signatures are refreshed against the newest message by
		/// Erstelldatum and the attachment whitelist; without one, the editor refreshes them
		/// without message context.
		/// </summary>
		internal async Task ForceRefreshSignaturenAsync()
		{
			if (_currentTicket != null)
			{
				TicketdetailsNachricht lastMessage = _currentTicket.Messages.MaxBy((TicketdetailsNachricht nachricht) => nachricht.Erstelldatum);
				TicketdetailsNachrichtMitInhalt nachrichtMitInhalt = _ticketDetailsViewController.GetMessageData(lastMessage);
				await _createMessageController.ForceRefreshSignaturenAsync(nachrichtMitInhalt, _anhangWhitelistAggregate).ConfigureAwait(continueOnCapturedContext: true);
			}
			else
			{
				await _createMessageController.ForceRefreshSignaturenAsync().ConfigureAwait(continueOnCapturedContext: true);
			}
		}

		/// <summary>
		/// Claims the ticket for the current user before opening the reply editor. If the normal
		/// claim fails and no agent is set, the claim is forced. If another agent holds it, the
		/// user is asked with that agent's name and answering anything but Yes aborts with nothing
		/// changed. After a claim the aggregate is reloaded, BearbeiterChanged is raised and the
		/// editor opens.
		/// </summary>
		internal void TryReplyToMessage()
		{
			TicketForUi currentTicket = _currentTicket;
			TicketKey key = currentTicket.Key;
			IUserAccount currentUser = _userAccountService.CurrentUser;
			TicketAggregate updatedTicketAggregate;
			if (!_ticketService.TryUpdateBearbeiterForAnswering(key, currentUser.BenutzerKey))
			{
				User existingAgent = AgentService.GetCurrentAgentOfTicket(key);
				if (existingAgent == null)
				{
					_ticketService.ForceUpdateBearbeiterForAnswering(key, currentUser.BenutzerKey);
				}
				else
				{
					if (_messageWindowService.ShowMessage(string.Format(CultureInfo.CurrentCulture, Resources.NachrichtVersenden_AndererBenutzerIstBearbeiter_Sicherheitsabfrage_Text, existingAgent.Name), Resources.NachrichtVersenden_AndererBenutzerIstBearbeiter_Sicherheitsabfrage_Titel, MessageBoxButton.YesNo) != DialogResult.Yes)
					{
						return;
					}
					_ticketService.ForceUpdateBearbeiterForAnswering(key, currentUser.BenutzerKey);
				}
			}
			// The aggregate is reloaded after the claim so the event and the editor both see the
			// new agent.
			updatedTicketAggregate = _ticketService.GetTickets(new HashSet<TicketKey>(1) { key }, currentUser, _anhangWhitelistAggregate).SingleOrDefault();
			RaiseBearbeiterChanged(updatedTicketAggregate);
			ShowMessageEditor(updatedTicketAggregate, currentTicket, _anhangWhitelistAggregate);
		}

		private void RaiseBearbeiterChanged(TicketAggregate ticket)
		{
			this.BearbeiterChanged?.Invoke(this, ticket);
		}

		/// <summary>
		/// Leaves the visible editor. If the ticket's cached agent, or an empty BenutzerKey when it
		/// has none, is no longer the assigned one in the repository, the ticket is reloaded and
		/// BearbeiterChanged is raised so listeners catch the change before the draft is dropped.
		/// </summary>
		internal void Cancel()
		{
			TicketForUi currentTicket = _currentTicket;
			TicketService ticketService = _ticketService;
			IUserAccount currentUser = _userAccountService.CurrentUser;
			if (!ticketService.IsUserCurrentlyAssigned(currentTicket.Key, currentTicket.HatBearbeiter ? currentTicket.Bearbeiter.Key : new BenutzerKey()))
			{
				TicketAggregate ticketFromRepository = ticketService.GetTicket(currentTicket.Key, currentUser, _anhangWhitelistAggregate);
				RaiseBearbeiterChanged(ticketFromRepository);
			}
			DropCurrentVisibleDraftAndShowTicketItems();
		}

		/// <summary>
		/// Drops the draft of the editor that is shown, clears all viewed flags and switches back
		/// to the message list.
		/// </summary>
		internal void DropCurrentVisibleDraftAndShowTicketItems()
		{
			if (base.ViewModel.CurrentDisplayViewModel != null)
			{
				GetControllerForViewModel(base.ViewModel.CurrentDisplayViewModel).DropCurrentDraft();
			}
			ResetSeenViews();
			ShowMessages();
		}

		/// <summary>
		/// Maps an editor view model back to its controller by Equals, checking phone call, note
		/// and message in turn. Any other view model, including the ticket details view model,
		/// throws InvalidOperationException.
		/// </summary>
		private ITicketItemDisplayController? GetControllerForViewModel(IDeprecatedViewModel viewModel)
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

		internal void SynchronizeDrafts()
		{
			// The three editors are synchronized on the UI thread, and only those shown since the
			// last reset of the viewed flags.
			ExecuteAction.OnUIThread(delegate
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

		/// <summary>
		/// All three commands share the paperbin check for CanExecute; TicketDetailsCommands takes
		/// them in the order note, phone call, message.
		/// </summary>
		private TicketDetailsCommands CreateTicketDetailsCommands()
		{
			DelegateCommand appendNoteCommand = new DelegateCommand(ShowNoteEditor, IsAppendNotizAllowed);
			DelegateCommand appendMessageCommand = new DelegateCommand(TryReplyToMessage, IsAppendNachrichtAllowed);
			DelegateCommand appendTelefonatCommand = new DelegateCommand(ShowTelefonatEditor, IsAppendTelefonatAllowed);
			return new TicketDetailsCommands(appendNoteCommand, appendTelefonatCommand, appendMessageCommand);
		}

		/// <summary>
		/// Ticket items are reloaded only for a real ticket, and the viewed flags are reset in both
		/// cases, so drafts are only synchronized for editors opened after this selection.
		/// </summary>
		internal void SetSelectedTicket(TicketForUi? ticket)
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
			_createMessageWasViewed = (_createNoteWasViewed = (_createTelefonatWasViewed = false));
		}

		/// <summary>
		/// Drafts are synchronized before the selection is cleared, while the viewed flags still
		/// reflect the editors opened for the old ticket.
		/// </summary>
		internal void SetNoTicketSelected()
		{
			SynchronizeDrafts();
			SetSelectedTicket(null);
			ResetSeenViews();
		}

		internal void UpdateBearbeiterOnSelectedTickets(User? agentModel)
		{
			_ticketDetailsViewController.UpdateBearbeiterOnSelectedTickets(agentModel);
		}

		/// <summary>
		/// True when any message of the selected ticket has a key in the given set; false without a
		/// selected ticket or for an empty set.
		/// </summary>
		internal bool IsMessagePartOfCurrentTicket(ISet<TicketItemKey> messageIds)
		{
			if (_currentTicket == null)
			{
				return false;
			}
			return _currentTicket.Messages.Any((TicketdetailsNachricht x) => messageIds.Contains(x.Key));
		}

		/// <summary>
		/// The three append checks only depend on the paperbin filter, so all three are blocked or
		/// allowed together.
		/// </summary>
		internal bool IsAppendNachrichtAllowed()
		{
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

		/// <summary>
		/// True while any of the three editors is visible; false only when none of them is shown,
		/// for example on the message list.
		/// </summary>
		internal bool IsUserCurrentlyWorkingOnTicket()
		{
			if (!base.ViewModel.IsNoteEditorVisible && !base.ViewModel.IsMessageEditorVisible)
			{
				return base.ViewModel.IsTelefonatEditorVisible;
			}
			return true;
		}

		private void OnTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs e)
		{
			this.TicketKundeLieferantChanged?.Invoke(this, e);
		}
	}
}
