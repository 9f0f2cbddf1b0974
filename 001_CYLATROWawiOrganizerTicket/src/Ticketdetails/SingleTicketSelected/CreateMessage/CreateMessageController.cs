/*
 * Drives the reply editor for the currently selected ticket. It keeps one in-memory message draft
 * per ticket and either restores a draft or builds a fresh reply from the ticket's newest message,
 * then writes changed drafts to storage. The caller first sets the ticket with SetSelectedTicket
 * and then calls UpdateEditorContentsAndMessageDataWith.
 * SynchronizeDraftsFromCurrentViewModelState copies the editor state into the draft collection,
 * and PersistDrafts saves the collection's change set, which also runs on closing. Message bus
 * handlers remove drafts of merged or deleted tickets and refresh the outbound mailbox list.
 * _currentSelectedTicket is shared state read by the response channel source, the signature choice
 * and draft removal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraRichEdit.API.Native;
using Easy.MessageHub;
using CYLATRO.Mvvm;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
	/// <summary>
	/// Editor controller for answering one ticket, exposing draft persistence and hyperlink opening
	/// to its host.
	/// </summary>
	public class CreateMessageController : WawiContentControllerBase<CreateMessageViewModel>, ITicketItemDisplayController, IDraftableController, ICanOpenVorgangController
    {
        /// <summary>
        /// Holds the drafts per ticket key. Drafts read from storage enter through
        /// AppendDraftsUntracked, and editor snapshots enter through AddOrUpdateDraft;
        /// PersistDrafts consumes its change set.
        /// </summary>
        private readonly ConcurrentDraftCollection<MessageDraft> _concurrentDraftCollection = new ConcurrentDraftCollection<MessageDraft>();
        private readonly DraftFactory _draftFactory = new DraftFactory();
        /// <summary>
        /// Ticket keys whose stored draft has already been fetched. Entries are only ever added
        /// here, so storage is queried at most once per ticket for the controller's lifetime.
        /// </summary>
        private readonly List<Data.Contracts.Keys.Ticketsystem.TicketKey> _loadedDrafts = new List<Data.Contracts.Keys.Ticketsystem.TicketKey>();
        private readonly ObservableDataSource<ResponseChannelViewModel> _availableResponseChannelsDatasource;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageHub _messageBus;
        /// <summary>
        /// Tokens of the bus subscriptions made in the constructor; they are released in OnClosing.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        /// <summary>
        /// Ticket being answered, or null when none is selected. The data source callbacks read it
        /// at refresh time, not at construction.
        /// </summary>
        private CreateMessageModel _currentSelectedTicket;
        private readonly ISignaturenService _signaturenService;
        private readonly PredefinedAnswersButtonController _predefinedAnswersButtonController;
        private readonly ObservableDataSource<UserSignature> _userSignatures;
        private readonly IAttachmentsController _fileUploadControlController;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IVorgangsDispatcher _vorgangsDispatcher;
        private readonly TicketService _ticketService;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly AttachmentViewModelFactory _attachmentsFactory;
        private readonly EmailAusgangskanalSelectionController _emailAusgangskanalSelectionController;
        private readonly OffeneSendungenSelectionController _offeneSendungenSelectionController;

        internal CreateMessageController(IFilesystemAccessService filesystemAccessService, IUserAccountService userAccountService, IMessageHub messageBus, IDialogWindowService dialogWindowService, ISignaturenService signaturenService, IMessageWindowService messageWindowService, SaveCommand saveCommand, CancelMessageCommand cancelMessageCommand, TicketService ticketService, IVorgangsDispatcher vorgangsDispatcher, IAttachmentsController attachmentsListViewController, AttachmentViewModelFactory attachmentsFactory, EmailAusgangskanalSelectionController emailAusgangskanalSelectionController, OffeneSendungenSelectionController offeneSendungenSelectionController)
		{
			_filesystemAccessService = filesystemAccessService;
			_userAccountService = userAccountService;
			_messageBus = messageBus;
			_signaturenService = signaturenService;
			_messageWindowService = messageWindowService;
			_ticketService = ticketService;
			_vorgangsDispatcher = vorgangsDispatcher;
			// Both sources only hold the callbacks, so their contents depend on the selected
			// ticket and the current user at the moment they are refreshed.
			_userSignatures = new ObservableDataSource<UserSignature>(GetUserSignatures);
			_availableResponseChannelsDatasource = new ObservableDataSource<ResponseChannelViewModel>(GetAvailableResponseChannels);
			_fileUploadControlController = attachmentsListViewController;
			_attachmentsFactory = attachmentsFactory;
			_emailAusgangskanalSelectionController = emailAusgangskanalSelectionController;
			_offeneSendungenSelectionController = offeneSendungenSelectionController;

			_messageBusSubscriptions.Add(
				_messageBus.Subscribe<TicketList.Commands.TicketsMergedMessage>(OnTicketsMerged));
			_messageBusSubscriptions.Add(
				_messageBus.Subscribe<TicketList.Commands.TicketsDeletedMessage>(OnTicketsDeleted));
			// Reloads the outbound mailbox choices after a mailbox settings save is announced on
			// the bus.
			_messageBusSubscriptions.Add(
				_messageBus.Subscribe<Events.PostfachverwaltungGespeichertMessage>(async m => await HandlePostfachverwaltungGespeichertAsync().ConfigureAwait(true)));

			var buttons = new CreateMessageViewCommands(saveCommand, cancelMessageCommand);
			_predefinedAnswersButtonController = new PredefinedAnswersButtonController(userAccountService, dialogWindowService, messageWindowService);

			// Hyperlinks clicked in the message content are routed to Open.
			ViewModel = new CreateMessageViewModel(_availableResponseChannelsDatasource, _fileUploadControlController.ViewModel, buttons, _predefinedAnswersButtonController.ViewModel, new TicketMessageHyperlinkClickedCommand(Open), _emailAusgangskanalSelectionController.ViewModel, _offeneSendungenSelectionController.ViewModel);
		}
		
		/// <summary>
		/// Empties the editor but keeps its trust and image settings, then clears recipients and
		/// attachments. It validates last, so the shown errors match the emptied state.
		/// </summary>
		public void ResetViewModel()
		{
			ViewModel.ChangeDocumentData(string.Empty, ViewModel.IsTrustedAbsender, ViewModel.AllowAllImages);

			ViewModel.SelectedResponseChannel = null;
			ViewModel.SelectedCopyChannels.Clear();
			ViewModel.SelectedBlindCopyChannels.Clear();
			_fileUploadControlController.ClearAttachments();
			ViewModel.Validate();
		}

        /// <summary>
        /// Builds a fresh reply from the message contents. With no selected ticket it only clears
        /// attachments and errors.
        /// </summary>
        public void LoadMessageContentIntoViewModel(TicketdetailsNachrichtMitInhalt contents)
		{
			var selectedTicket = _currentSelectedTicket;
			if (selectedTicket != null)
			{
				var selectedResponseChannelFinder = new PreSelectedResponseChannelFinder(_availableResponseChannelsDatasource);
				ViewModel.SelectedResponseChannel = selectedResponseChannelFinder.GetMostProbableResponseChannelFrom(selectedTicket);

                ViewModel.Header = string.Format(CultureInfo.CurrentCulture, Properties.Resources.Ticketdetails_Antworten_Header, this._currentSelectedTicket.UniqueId);
				ViewModel.Subject = selectedTicket.Betreff;

				// A ticket created by the user gets the standard outbound signature; any other
				// ticket gets the signature whose mailbox equals the ticket's outbound channel.
				// SingleOrDefault yields null when nothing matches and throws when several entries
				// match.
				var signature = selectedTicket.VomBenutzerErstellt ? _userSignatures.SingleOrDefault(x => x.SignaturDesStandardPostausgangs) : _userSignatures.SingleOrDefault(x => x.PostfachKey == selectedTicket.AusgangskanalKey); ;
				var htmlContent = HtmlMessageBuilder.BuildHtmlMessageFor(contents, selectedTicket.VomBenutzerErstellt, signature);
				ViewModel.ChangeDocumentData(htmlContent, ViewModel.IsTrustedAbsender, ViewModel.AllowAllImages);

                // Without a stored outbound channel the default mailbox is selected instead.
                if (selectedTicket.AusgangskanalKey == null)
                {
                    this._emailAusgangskanalSelectionController.SelectDefault();
                }
                else
                {
                    _emailAusgangskanalSelectionController.SelectAusgangskanal(selectedTicket.AusgangskanalKey);
                }
			}

			_fileUploadControlController.ClearAttachments();
			ViewModel.ClearError();
		}

		/// <summary>
		/// Deletes removed drafts first, then saves added ones under the current user's key after
		/// their attachment bytes have been loaded.
		/// </summary>
		public void PersistDrafts()
		{
			var changeSet = _concurrentDraftCollection.GetChangeSet();
			DraftService.DeleteMessageDrafts(changeSet.DeletedItems.ToList());

			var draftsToSave = changeSet.AddedItems.ToList();
			// Attachment bytes are read from disk only now, so each file must still exist at its
			// path when drafts are persisted.
			EnrichAttachmentContents(draftsToSave);

			DraftService.SaveMessageDrafts(draftsToSave, _userAccountService.CurrentUser.BenutzerKey);
		}

		/// <summary>
		/// RequestTextCommit runs first so that text still pending in the editor is part of the
		/// snapshot; without a selected ticket nothing is recorded.
		/// </summary>
		public void SynchronizeDraftsFromCurrentViewModelState()
		{
			var selectedTicket = this._currentSelectedTicket;
			if (selectedTicket != null)
			{
				ViewModel.RequestTextCommit();

				var draft = _draftFactory.CreateDraftFromMessage(selectedTicket, ViewModel, _userAccountService, new DraftAttachmentFactory());
				_concurrentDraftCollection.AddOrUpdateDraft(draft);
			}
		}

		/// <summary>
		/// Loads each attachment's file contents into the attachment itself, so the saved draft
		/// carries the bytes and not just the path.
		/// </summary>
		private void EnrichAttachmentContents(List<MessageDraft> drafts)
		{
			foreach (var draft in drafts)
			{
				foreach (var draftAttachment in draft.Attachments)
				{
					var contents = _filesystemAccessService.ReadAllBytesFromFile(draftAttachment.Attachment.File.Path);
					draftAttachment.Attachment.File.AttachFileContents(contents);
				}
			}
		}

        /// <summary>
        /// Order of precedence is an in-memory draft, then a draft from storage, then a reply built
        /// from the message. The open shipments list is refreshed for the customer in every case.
        /// </summary>
        internal void UpdateEditorContentsAndMessageDataWith(Data.Contracts.Keys.Ticketsystem.TicketKey ticketKey, Data.Contracts.Keys.KundeKey kundeKey, TicketdetailsNachricht message, TicketService ticketService, IFilesystemAccessService filesystemAccessService, AttachmentViewModelFactory factory, TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			this._offeneSendungenSelectionController.RefreshData(kundeKey);

			// An in-memory draft wins over everything else; the response channels are refreshed
			// for the new ticket before it is restored.
			if (_concurrentDraftCollection.TryGetDraft(ticketKey, out var existingDraft))
			{
				_availableResponseChannelsDatasource.RefreshData();
				MessageDraftApplier.RestoreDraft(ticketService, filesystemAccessService, existingDraft, ViewModel, factory);
				return;
			}

			var draftOrEmpty = GetDraftAndMessageDataForTicket(ticketKey, message, contents, anhangWhitelistAggregate);

			// Refreshed after the lookup because the lookup can add a stored draft to the
			// collection, and GetAvailableResponseChannels merges a draft's addresses into the
			// channel list.
			_availableResponseChannelsDatasource.RefreshData();

			if (draftOrEmpty.Draft != null)
			{
				MessageDraftApplier.RestoreDraft(ticketService, filesystemAccessService, draftOrEmpty.Draft, ViewModel, factory);
			}
			else
			{
				LoadMessageContentIntoViewModel(draftOrEmpty.Nachricht);
			}
		}

		/// <summary>
		/// Example: on the first call for ticket T, T is not yet listed, so storage is queried, T
		/// is recorded, and any stored draft is appended to the collection and returned. On later
		/// calls for T, storage is skipped and only the in-memory collection is consulted.
		/// </summary>
		private MessageContentData GetDraftAndMessageDataForTicket(Data.Contracts.Keys.Ticketsystem.TicketKey ticketKey, TicketdetailsNachricht nachricht, TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			if (_loadedDrafts.Contains(ticketKey))
			{
				if (_concurrentDraftCollection.TryGetDraft(ticketKey, out var draft))
				{
					return new MessageContentData(draft, contents);
				}
			}
			else
			{
				var dataByMessage = TicketService.LoadMessageDraftAndMessageContent(ticketKey, nachricht, _userAccountService.CurrentUser.BenutzerKey, contents, anhangWhitelistAggregate);
				_loadedDrafts.Add(ticketKey);

				if (dataByMessage.Draft != null)
				{
					_concurrentDraftCollection.AppendDraftsUntracked(dataByMessage.Draft.Yield());
				}

				return dataByMessage;
			}

			// A draft dropped in memory since it was loaded is not restored; the caller builds the
			// reply from the message.
			return new MessageContentData(null, contents);
		}

		/// <summary>
		/// Drafts of the merged tickets and of the destination ticket are all dropped.
		/// </summary>
		private void OnTicketsMerged(TicketList.Commands.TicketsMergedMessage obj)
		{
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new[] { obj.DestinationTicket }));
		}

		private void OnTicketsDeleted(TicketList.Commands.TicketsDeletedMessage obj)
		{
			// The deleted tickets carry raw key values, which are wrapped into TicketKey so they
			// match the collection's keys.
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new Data.Contracts.Keys.Ticketsystem.TicketKey(x.TicketKey)));
		}

		private async Task HandlePostfachverwaltungGespeichertAsync()
		{
			await this._emailAusgangskanalSelectionController.RefreshAsync().ConfigureAwait(true);
		}

		internal void SetVorgaenge(ICollection<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge)
		{
			_fileUploadControlController.SetVorgaenge(vorgaenge, interessanteVorgaenge);
		}

		/// <summary>
		/// Loads the signatures of the current user only.
		/// </summary>
		private IList<UserSignature> GetUserSignatures()
		{
			return _signaturenService.GetByUsers(new List<Data.Contracts.Keys.BenutzerKey> { _userAccountService.CurrentUser.BenutzerKey });
		}

		/// <summary>
		/// Starts all loads at once; the returned task completes when every one of them has
		/// finished and faults if any of them fails.
		/// </summary>
		protected override Task OnInitializeAsync()
		{
			var availableResponseChannels = _availableResponseChannelsDatasource.RefreshDataAsync();
			var baseInitializeTask = base.OnInitializeAsync();
			var predefinedAnswerButtonsInitialize = _predefinedAnswersButtonController.InitializeAsync();
			var userSignatures = _userSignatures.RefreshDataAsync();
			var attachementsListInittialize = _fileUploadControlController.InitializeAsync();
			var emailAusgangskanalInitialize = this._emailAusgangskanalSelectionController.InitializeAsync();

			return Task.WhenAll(availableResponseChannels, baseInitializeTask, predefinedAnswerButtonsInitialize, userSignatures, attachementsListInittialize, emailAusgangskanalInitialize);
		}
		
		/// <summary>
		/// Returns no channels while no ticket is selected. When the ticket has a draft, its
		/// addresses are combined with the ticket's own addresses.
		/// </summary>
		private IEnumerable<ResponseChannelViewModel> GetAvailableResponseChannels()
		{
			var selectedTicket = _currentSelectedTicket;
			if (selectedTicket == null)
			{
				return Enumerable.Empty<ResponseChannelViewModel>();
			}

			var modelFromTicket = selectedTicket.MailAdressesModel;
			var dataSource = _concurrentDraftCollection.TryGetDraft(selectedTicket.Key, out var draft) ? new TicketMailadressesDataSource(modelFromTicket, draft) : new TicketMailadressesDataSource(modelFromTicket);
			dataSource.RefreshData();

			return dataSource.DataSource;
		}

		internal void SetSelectedTicket(CreateMessageModel ticket)
		{
			_currentSelectedTicket = ticket;
			// Validation rules are rebuilt for the new ticket's id.
			ViewModel.UpdateValidationRules(ticket.UniqueId);
		}

		/// <summary>
		/// Only clears the reference; the editor contents and drafts stay as they are.
		/// </summary>
		internal void SetCurrentSelectedTicketNull()
		{
			_currentSelectedTicket = null;
		}

		/// <summary>
		/// Reloads signatures and rebuilds the editor for the selected ticket. Because an in-memory
		/// draft takes precedence, the new signature appears only for a ticket that has no draft.
		/// </summary>
		internal async Task ForceRefreshSignaturenAsync(TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			CodeGuard.ArgumentNotNull(contents, nameof(contents));

			// ConfigureAwait(true) keeps the editor update below on the captured context.
			await this._userSignatures.RefreshDataAsync().ConfigureAwait(true);
			if (this._currentSelectedTicket != null)
			{
				this.UpdateEditorContentsAndMessageDataWith(this._currentSelectedTicket.Key, _currentSelectedTicket.KundeKey, this._currentSelectedTicket.NeuesteEingehendeNachricht, _ticketService, _filesystemAccessService, _attachmentsFactory, contents, anhangWhitelistAggregate);
			}
		}

		internal async Task ForceRefreshSignaturenAsync()
		{
			await this._userSignatures.RefreshDataAsync().ConfigureAwait(true);
		}

		internal void RemoveDraftForCurrentTicket()
		{
			// Requires a selected ticket; with a null ticket the property access throws.
			_concurrentDraftCollection.RemoveDraftsWithTicketKey(this._currentSelectedTicket.Key);
		}

		/// <summary>
		/// Sets the editor's image option before the reply is sent. It returns false only when the
		/// user cancels the question, and messages without remote images pass without a prompt.
		/// </summary>
		internal bool ConfirmOnPreventableImages(Message relevanteNachricht)
		{
			if (relevanteNachricht.EingebetteteBilderAnzeigen)
			{
				ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, true);
			}
			else if (relevanteNachricht.HasRemoteImagesInContent()) 
			{
				var result = _messageWindowService.ShowMessage(Properties.Resources.TicketBeantworten_Abfrage_EingebetteteBilderAnzeigen_Text, Properties.Resources.TicketBeantworten_Abfrage_EingebetteteBilderAnzeigen_Titel, MessageBoxButton.YesNoCancel, MessageBoxIcon.Question, DialogResult.No, MessageBoxAutoHideMode.YesNo, new Data.Contracts.Keys.MessageBoxAutoHideKey("TicketBeantworten_EingebetetteBilderAnzeigen"), false);
				if (result == DialogResult.Cancel)
				{
					return false;
				}

				// Yes enables images and No disables them; both answers continue with true.
				var allowImagesOption = result == DialogResult.Yes;
				ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, allowImagesOption);
			}

			return true;
		}

		internal void RefreshAusgangskanaeleCombobox()
		{
			_emailAusgangskanalSelectionController.RefreshAusgangskanaele();
		}

		/// <summary>
		/// Ticket system links open the referenced case internally. An external link is opened only
		/// if it is an absolute http, https or mailto URI and the user confirms with OK; any other
		/// link is ignored.
		/// </summary>
		public void Open(Hyperlink parameterHyperlink)
		{
			if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
			{
				var vorgangsDefintion = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
				_vorgangsDispatcher.OpenVorgang(vorgangsDefintion);
			}
			else if (IsSafeExternalLink(parameterHyperlink.NavigateUri) && _messageWindowService.ShowMessage(string.Format(CultureInfo.CurrentCulture, Properties.Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text, parameterHyperlink.NavigateUri), Properties.Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel, MessageBoxButton.OkCancel, MessageBoxIcon.Information, false) == DialogResult.Ok)
			{
				// The returned process handle is disposed straight away without waiting for the
				// launched program.
				using (Process.Start(parameterHyperlink.NavigateUri))
				{
				}
			}
		}

		private static bool IsSafeExternalLink(string navigateUri)
		{
			return Uri.TryCreate(navigateUri, UriKind.Absolute, out var uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
		}

		/// <summary>
		/// Removes the current ticket's draft from memory and then empties the editor, so the same
		/// current ticket is required here.
		/// </summary>
		public void DropCurrentDraft()
		{
			this.RemoveDraftForCurrentTicket();
			this.ResetViewModel();
		}

		/// <summary>
		/// The finally block ensures that the bus subscriptions are released and base closing runs
		/// even when persisting throws; the exception still propagates.
		/// </summary>
		protected override void OnClosing()
		{
			// Reply drafts are stored on closing, like the note and call drafts.
			try
			{
				PersistDrafts();
			}
			finally
			{
				_messageBusSubscriptions.ForEach(_messageBus.Unsubscribe);
				base.OnClosing();
			}
		}

		/// <summary>
		/// Runs every validation rule on the view model and returns the result without showing it.
		/// </summary>
		public ValidationResult ValidateViewModel()
		{
			return this.ViewModel.Validator.ValidateObject(this.ViewModel, ValidationCompleteness.Full);
		}
	}
}
