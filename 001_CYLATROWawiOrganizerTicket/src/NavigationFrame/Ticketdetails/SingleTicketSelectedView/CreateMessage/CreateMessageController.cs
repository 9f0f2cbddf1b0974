/*
 * Runs the reply editor for the selected ticket. It fills the view model either from a draft or
 * from the newest incoming message plus a matching user signature, and it keeps one draft per
 * ticket in an in-memory collection. SetSelectedTicket has to come before
 * UpdateEditorContentsAndMessageDataWith, because response channels, signatures and draft lookup
 * all read _currentSelectedTicket. PersistDrafts takes the collection's change set to storage, and
 * message-bus handlers drop drafts of merged or deleted tickets and reload the outbound channel
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraRichEdit.API.Native;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
	public class CreateMessageController : WawiContentControllerBase<CreateMessageViewModel>, ITicketItemDisplayController, IDraftableController, ICanOpenVorgangController
	{
		private readonly ObservableDataSource<ResponseChannelViewModel> _availableResponseChannelsDatasource;
		private readonly IUserAccountService _userAccountService;
		private readonly IMessageHub _messageBus;
		/// <summary>
		/// Null while no ticket is selected: GetAvailableResponseChannels then yields nothing, and
		/// LoadMessageContentIntoViewModel only clears attachments and errors.
		/// </summary>
		private CreateMessageModel? _currentSelectedTicket;
		/// <summary>
		/// Drafts keyed by ticket key. Editor snapshots go in through AddOrUpdateDraft, drafts read
		/// from storage through AppendDraftsUntracked, and PersistDrafts reads the resulting change
		/// set.
		/// </summary>
		private readonly ConcurrentDraftCollection<MessageDraft> _concurrentDraftCollection = new ConcurrentDraftCollection<MessageDraft>();
		private readonly DraftFactory _draftFactory = new DraftFactory();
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
		/// <summary>
		/// Tickets whose stored draft was already queried, so
		/// TicketService.LoadMessageDraftAndMessageContent runs at most once per ticket for this
		/// controller, even when it found no draft.
		/// </summary>
		private readonly List<TicketKey> _loadedDrafts = new List<TicketKey>();
		/// <summary>
		/// Ids returned by each Subscribe call in the constructor.
		/// </summary>
		private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();

		internal CreateMessageController(
			IFilesystemAccessService filesystemAccessService,
			IUserAccountService userAccountService,
			IMessageHub messageBus,
			IDialogWindowService dialogWindowService,
			ISignaturenService signaturenService,
			IMessageWindowService messageWindowService,
			SaveCommand saveCommand,
			CancelMessageCommand cancelMessageCommand,
			TicketService ticketService,
			IVorgangsDispatcher vorgangsDispatcher,
			IAttachmentsController attachmentsListViewController,
			AttachmentViewModelFactory attachmentsFactory,
			EmailAusgangskanalSelectionController emailAusgangskanalSelectionController)
		{
			_filesystemAccessService = filesystemAccessService;
			_userAccountService = userAccountService;
			_messageBus = messageBus;
			_signaturenService = signaturenService;
			_messageWindowService = messageWindowService;
			_ticketService = ticketService;
			_vorgangsDispatcher = vorgangsDispatcher;
			// The loader delegates run on each refresh, not here, so GetAvailableResponseChannels
			// sees whatever ticket and draft are current at refresh time.
			_userSignatures = new ObservableDataSource<UserSignature>(GetUserSignatures);
			_availableResponseChannelsDatasource = new ObservableDataSource<ResponseChannelViewModel>(GetAvailableResponseChannels);
			_fileUploadControlController = attachmentsListViewController;
			_attachmentsFactory = attachmentsFactory;
			_emailAusgangskanalSelectionController = emailAusgangskanalSelectionController;
			_messageBusSubscriptions.Add(_messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged));
			_messageBusSubscriptions.Add(_messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted));
			// The handler awaits the outbound channel selection's RefreshAsync whenever a
			// PostfachverwaltungGespeichertMessage arrives.
			_messageBusSubscriptions.Add(_messageBus.Subscribe<PostfachverwaltungGespeichertMessage>(async _ => await HandlePostfachverwaltungGespeichertAsync()));

			var messageViewCommands = new CreateMessageViewCommands(saveCommand, cancelMessageCommand);
			_predefinedAnswersButtonController = new PredefinedAnswersButtonController(userAccountService, dialogWindowService, messageWindowService);
			ViewModel = new CreateMessageViewModel(
				_availableResponseChannelsDatasource,
				_fileUploadControlController.ViewModel,
				messageViewCommands,
				_predefinedAnswersButtonController.ViewModel,
				new TicketMessageHyperlinkClickedCommand(this),
				emailAusgangskanalSelectionController.ViewModel);
		}

		/// <summary>
		/// Empties the editor and keeps the trusted-sender and image flags. Validate runs last so
		/// the error state matches the now empty channel and content.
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
		/// Signature choice: a ticket created by the user takes the signature flagged as standard
		/// outbound; any other ticket takes the signature whose PostfachKey equals its
		/// AusgangskanalKey. SingleOrDefault gives null when nothing matches and throws when two
		/// signatures match. Example: AusgangskanalKey K with signatures for K and L picks the one
		/// for K.
		/// </summary>
		public void LoadMessageContentIntoViewModel(TicketdetailsNachrichtMitInhalt contents)
		{
			if (_currentSelectedTicket is { } currentSelectedTicket)
			{
				var preSelectedResponseChannelFinder = new PreSelectedResponseChannelFinder(_availableResponseChannelsDatasource);
				// The most probable response channel is taken from the channel data source, which
				// should already be refreshed for this ticket.
				ViewModel.SelectedResponseChannel = preSelectedResponseChannelFinder.GetMostProbableResponseChannelFrom(currentSelectedTicket);
				ViewModel.Header = string.Format(Resources.Ticketdetails_Antworten_Header, _currentSelectedTicket.UniqueId);
				ViewModel.Subject = currentSelectedTicket.Betreff;

				UserSignature? relevantUserSignature = currentSelectedTicket.VomBenutzerErstellt ? _userSignatures.SingleOrDefault(x => x.SignaturDesStandardPostausgangs) : _userSignatures.SingleOrDefault(x => x.PostfachKey == currentSelectedTicket.AusgangskanalKey);
				string htmlContent = HtmlMessageBuilder.BuildHtmlMessageFor(contents, currentSelectedTicket.VomBenutzerErstellt, relevantUserSignature);
				ViewModel.ChangeDocumentData(htmlContent, ViewModel.IsTrustedAbsender, ViewModel.AllowAllImages);

				// A ticket without an outbound channel falls back to the default selection instead
				// of leaving the combobox empty.
				if (currentSelectedTicket.AusgangskanalKey == null)
				{
					_emailAusgangskanalSelectionController.SelectDefault();
				} else
				{
					_emailAusgangskanalSelectionController.SelectAusgangskanal(currentSelectedTicket.AusgangskanalKey);
				}
			}

			// Runs even without a selected ticket, so stale attachments and errors never carry
			// over.
			_fileUploadControlController.ClearAttachments();
			ViewModel.ClearError();
		}

		/// <summary>
		/// Deletions are written before additions. Attachment bytes are read from disk just before
		/// saving, since a draft attachment carries only a file path until AttachFileContents fills
		/// it.
		/// </summary>
		public void PersistDrafts()
		{
			IChangeSet<MessageDraft> changeSet = _concurrentDraftCollection.GetChangeSet();
			DraftService.DeleteMessageDrafts(changeSet.DeletedItems.ToList());

			List<MessageDraft> addedItems = changeSet.AddedItems.ToList();
			EnrichAttachmentContents(addedItems);
			DraftService.SaveMessageDrafts(addedItems, _userAccountService.CurrentUser.BenutzerKey);
		}

		/// <summary>
		/// Captures the editor state as a draft for the current ticket, so a later
		/// UpdateEditorContentsAndMessageDataWith for that ticket restores it from memory; does
		/// nothing with no ticket selected.
		/// </summary>
		public void SynchronizeDraftsFromCurrentViewModelState()
		{
			if (_currentSelectedTicket is not null)
			{
				var draft = _draftFactory.CreateDraftFromMessage(_currentSelectedTicket, ViewModel, _userAccountService, new DraftAttachmentFactory());
				_concurrentDraftCollection.AddOrUpdateDraft(draft);
			}
		}

		private void EnrichAttachmentContents(List<MessageDraft> drafts)
		{
			foreach (MessageDraft? draft in drafts)
			{
				foreach (MessageDraftAttachment attachment in draft.Attachments)
				{
					byte[] filecontents = _filesystemAccessService.ReadAllBytesFromFile(attachment.Attachment.File.Path);
					attachment.Attachment.File.AttachFileContents(filecontents);
				}
			}
		}

		/// <summary>
		/// Lookup order is in-memory draft, then stored draft, then the message itself. The channel
		/// data source is refreshed before any restore because GetAvailableResponseChannels builds
		/// its list together with the ticket's draft; in the else branch the refresh comes after
		/// loading, so a draft just appended from storage is already visible to it.
		/// </summary>
		internal void UpdateEditorContentsAndMessageDataWith(
			TicketKey ticketKey,
			TicketdetailsNachricht message,
			TicketService ticketService,
			IFilesystemAccessService filesystemAccessService,
			AttachmentViewModelFactory factory,
			TicketdetailsNachrichtMitInhalt contents,
			IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			// An in-memory draft takes priority even over a newer stored one.
			if (_concurrentDraftCollection.TryGetDraft(ticketKey, out MessageDraft draft))
			{
				_availableResponseChannelsDatasource.RefreshData();
				MessageDraftApplier.RestoreDraft(ticketService, filesystemAccessService, draft, ViewModel, factory);
			} else
			{
				MessageContentData loadedDrafAndMessageForTicket = GetDraftAndMessageDataForTicket(ticketKey, message, contents, anhangWhitelistAggregate);
				_availableResponseChannelsDatasource.RefreshData();
				if (loadedDrafAndMessageForTicket.Draft is not null)
				{
					MessageDraftApplier.RestoreDraft(ticketService, filesystemAccessService, loadedDrafAndMessageForTicket.Draft, ViewModel, factory);
				} else
				{
					LoadMessageContentIntoViewModel(loadedDrafAndMessageForTicket.Nachricht);
				}
			}
		}

		/// <summary>
		/// Three cases. A ticket already queried with a draft in memory returns that draft. A
		/// ticket already queried with no draft returns only the contents. A first visit loads from
		/// storage, marks the ticket as queried, and appends any stored draft to the collection
		/// before returning it.
		/// </summary>
		private MessageContentData GetDraftAndMessageDataForTicket(TicketKey ticketKey, TicketdetailsNachricht nachricht, TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			if (_loadedDrafts.Contains(ticketKey))
			{
				if (_concurrentDraftCollection.TryGetDraft(ticketKey, out MessageDraft messageDraft))
				{
					return new MessageContentData(messageDraft, contents);
				}
			} else
			{
				var loadedDraftAndMessage = TicketService.LoadMessageDraftAndMessageContent(ticketKey, nachricht, _userAccountService.CurrentUser, contents, anhangWhitelistAggregate);
				_loadedDrafts.Add(ticketKey);
				if (loadedDraftAndMessage.Draft is not null)
				{
					// Goes through the untracked append rather than AddOrUpdateDraft, unlike the
					// editor snapshots in SynchronizeDraftsFromCurrentViewModelState.
					_concurrentDraftCollection.AppendDraftsUntracked(loadedDraftAndMessage.Draft.Yield());
					return new MessageContentData(loadedDraftAndMessage.Draft, contents);
				}
			}

			return new MessageContentData(null, contents);
		}

		private void OnTicketsMerged(TicketsMergedMessage obj)
		{
			// Both the merged tickets and the destination ticket lose their drafts, so none of
			// them restores pre-merge editor content.
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new[] { obj.DestinationTicket }));
		}

		private void OnTicketsDeleted(TicketsDeletedMessage obj)
		{
			// Deleted tickets carry raw keys, which are wrapped into TicketKey to match the
			// collection's keys.
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new TicketKey(x.TicketKey)));
		}

		private async Task HandlePostfachverwaltungGespeichertAsync()
		{
			await _emailAusgangskanalSelectionController.RefreshAsync();
		}

		internal void SetVorgaenge(ICollection<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge)
		{
			_fileUploadControlController.SetVorgaenge(vorgaenge, interessanteVorgaenge);
		}

		private List<UserSignature> GetUserSignatures()
		{
			return _signaturenService.GetByUsers(new List<BenutzerKey> { _userAccountService.CurrentUser.BenutzerKey });
		}

		/// <summary>
		/// All six tasks start before anything is awaited, so they run concurrently, and WhenAll
		/// faults if any of them faults. If no ticket is selected yet, the channel load finishes
		/// with an empty list.
		/// </summary>
		protected override Task OnInitializeAsync()
		{
			Task availableResponseChannelsDatasourceLoadTask = _availableResponseChannelsDatasource.RefreshDataAsync();
			Task baseInitializeAsyncTask = base.OnInitializeAsync();
			Task predefinedAnswersButtonControllerInitializeAsyncTask = _predefinedAnswersButtonController.InitializeAsync();
			Task userSignaturesDatasourceLoadTask = _userSignatures.RefreshDataAsync();
			Task fileUploadControllerInitializeAsyncTask = _fileUploadControlController.InitializeAsync();
			Task emailAusgangskanalControllerInitializeAsyncTask = _emailAusgangskanalSelectionController.InitializeAsync();

			return Task.WhenAll(availableResponseChannelsDatasourceLoadTask, baseInitializeAsyncTask, predefinedAnswersButtonControllerInitializeAsyncTask, userSignaturesDatasourceLoadTask, fileUploadControllerInitializeAsyncTask, emailAusgangskanalControllerInitializeAsyncTask);
		}

		/// <summary>
		/// When the current ticket has a draft, the draft is handed to TicketMailadressesDataSource
		/// along with the ticket's addresses, so the offered channels come from both.
		/// </summary>
		private IEnumerable<ResponseChannelViewModel> GetAvailableResponseChannels()
		{
			if (_currentSelectedTicket is null)
			{
				return Enumerable.Empty<ResponseChannelViewModel>();
			}

			TicketMailadressesModel dataSource = _currentSelectedTicket.MailAdressesModel;
			TicketMailadressesDataSource mailAdressesDataSource;
			bool existsDraft = _concurrentDraftCollection.TryGetDraft(_currentSelectedTicket.Key, out MessageDraft currentDraft);
			mailAdressesDataSource = existsDraft ? new TicketMailadressesDataSource(dataSource, currentDraft) : new TicketMailadressesDataSource(dataSource);
			mailAdressesDataSource.RefreshData();
			return mailAdressesDataSource.DataSource;
		}

		/// <summary>
		/// Validation rules are rebuilt with the ticket's UniqueId on every selection.
		/// </summary>
		internal void SetSelectedTicket(CreateMessageModel ticket)
		{
			_currentSelectedTicket = ticket;
			ViewModel.UpdateValidationRules(ticket.UniqueId);
		}

		/// <summary>
		/// Only forgets the ticket; editor content and drafts stay as they are.
		/// </summary>
		internal void SetCurrentSelectedTicketNull()
		{
			_currentSelectedTicket = null;
		}

		/// <summary>
		/// Reloads signatures and rebuilds the editor. If the ticket has an in-memory draft, that
		/// draft is restored instead, so the new signature only shows when no draft exists.
		/// </summary>
		internal async Task ForceRefreshSignaturenAsync(TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
		{
			CodeGuard.ArgumentNotNull(contents, nameof(contents));
			await _userSignatures.RefreshDataAsync();
			if (_currentSelectedTicket is not null)
			{
				UpdateEditorContentsAndMessageDataWith(_currentSelectedTicket.Key, _currentSelectedTicket.NeuesteEingehendeNachricht, _ticketService, _filesystemAccessService, _attachmentsFactory, contents, anhangWhitelistAggregate);
			}
		}

		/// <summary>
		/// Reloads signatures without touching the editor; the new ones apply on the next
		/// LoadMessageContentIntoViewModel.
		/// </summary>
		internal async Task ForceRefreshSignaturenAsync()
		{
			await _userSignatures.RefreshDataAsync();
		}

		internal void RemoveDraftForCurrentTicket()
		{
			// Precondition: a ticket must be selected, because the null-forgiving access throws
			// otherwise.
			_concurrentDraftCollection.RemoveDraftsWithTicketKey(_currentSelectedTicket!.Key);
		}

		/// <summary>
		/// Returns false only when the user cancels. A message flagged to show embedded images
		/// enables images without asking. Remote images trigger a Yes/No/Cancel prompt defaulting
		/// to No, where Yes allows and No blocks them. A message with neither leaves the editor as
		/// is and returns true.
		/// </summary>
		internal bool ConfirmOnPreventableImages(Message relevanteNachricht)
		{
			if (relevanteNachricht.EingebetteteBilderAnzeigen)
			{
				ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, true);
			} else if (relevanteNachricht.HasRemoteImagesInContent())
			{
				DialogResult result = _messageWindowService.ShowMessage(Resources.TicketBeantworten_Abfrage_EingebetteteBilderAnzeigen_Text,
					Resources.TicketBeantworten_Abfrage_EingebetteteBilderAnzeigen_Titel,
					MessageBoxButton.YesNoCancel,
					MessageBoxIcon.Question,
					DialogResult.No,
					MessageBoxAutoHideMode.Clear,
					new MessageBoxAutoHideKey("TicketBeantworten_EingebetetteBilderAnzeigen"));

				if (result == DialogResult.Cancel)
				{
					return false;
				}

				bool allowImages = result == DialogResult.Yes;
				ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, allowImages);
			}

			return true;
		}

		internal void RefreshAusgangskanaeleCombobox()
		{
			_emailAusgangskanalSelectionController.RefreshAusgangskanaele();
		}

		public ValidationResult ValidateViewModel()
		{
			return ViewModel.Validator.ValidateObject(ViewModel);
		}

		/// <summary>
		/// Removes the current ticket's draft before clearing the editor, so the now empty state is
		/// not kept as a draft.
		/// </summary>
		public void DropCurrentDraft()
		{
			RemoveDraftForCurrentTicket();
			ResetViewModel();
		}

		/// <summary>
		/// Ticketsystem links are parsed into a Vorgang definition and opened inside the
		/// application. Any other URI opens in its shell handler only after the user confirms the
		/// warning. The started process is disposed at once and never awaited.
		/// </summary>
		public void Open(Hyperlink parameterHyperlink)
		{
			if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
			{
				VorgangsDefintion vorgangsDefintion = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
				_vorgangsDispatcher.OpenVorgang(vorgangsDefintion);
			} else
			{
				DialogResult openHyperlinkResult = _messageWindowService.ShowMessage(string.Format(Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text, parameterHyperlink.NavigateUri),
					Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel,
					MessageBoxButton.YesNo,
					MessageBoxIcon.Warning);
				if (openHyperlinkResult == DialogResult.Yes)
				{
					using Process process = Process.Start(parameterHyperlink.NavigateUri);
				}
			}
		}
	}
}
