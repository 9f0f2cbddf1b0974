/*
 * Keeps per-ticket note drafts while the user switches tickets and writes them to the store when
 * the view closes. SynchronizeDraftsFromCurrentViewModelState snapshots the view model into a
 * draft for the selected ticket in an in-memory collection. UpdateEditorContentsWith restores a
 * draft from memory or from the store, or clears the editor when there is none. PersistDrafts
 * deletes removed drafts and saves added ones after reading attachment bytes from disk, and merge
 * and delete messages from the hub drop the drafts of the affected tickets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote
{
	public sealed class CreateNoteController : WawiContentControllerBase<CreateNoteViewModel>, ITicketItemDisplayController, IDraftableController
	{
		/// <summary>
		/// Null when no ticket is selected; synchronizing and dropping drafts then do nothing, so
		/// SetSelectedTicket must come first.
		/// </summary>
		private CreateNoteModel? _currentSelectedTicket;
		private readonly IUserAccountService _userAccountService;
		private readonly IMessageHub _messageBus;
		private readonly IAttachmentsController _fileUploadControlController;
		private readonly System.Guid _ticketsMergedMessageSubscriptionGuid;
		private readonly System.Guid _ticketsDeletedMessageSubscriptionGuid;
		private readonly TicketService _ticketService;
		private readonly IFilesystemAccessService _filesystemAccessService;
		private readonly AttachmentViewModelFactory _attachmentsFactory;
		/// <summary>
		/// In-memory drafts looked up by ticket key; its change set decides what PersistDrafts
		/// deletes and saves.
		/// </summary>
		private readonly ConcurrentDraftCollection<NoteDraft> _concurrentDraftCollection = new ConcurrentDraftCollection<NoteDraft>();
		private readonly DraftFactory _draftFactory = new DraftFactory();

		public CreateNoteController(
			IFilesystemAccessService filesystemAccessService,
			IUserAccountService userAccountService,
			IMessageHub messageBus,
			TicketService ticketService,
			IAttachmentsController attachmentsListViewController,
			AttachmentViewModelFactory attachmentsFactory,
			SaveCommand saveCommand,
			ResetCommand resetCommand)
		{
			_filesystemAccessService = filesystemAccessService;
			_userAccountService = userAccountService;
			_messageBus = messageBus;
			_ticketService = ticketService;
			_fileUploadControlController = attachmentsListViewController;
			_attachmentsFactory = attachmentsFactory;
			// The view model is built around the attachments controller's own view model, so both
			// work on the same attachment list.
			ViewModel = new CreateNoteViewModel(_fileUploadControlController.ViewModel, saveCommand, resetCommand);

			// The subscription ids are kept so OnClosing can unsubscribe both handlers.
			_ticketsMergedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged);
			_ticketsDeletedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted);
		}

		public CYLATRO.Mvvm.Validation.ValidationResult ValidateViewModel()
		{
			return ViewModel.Validator.ValidateObject(ViewModel, CYLATRO.Mvvm.Validation.ValidationCompleteness.All);
		}

		public void PersistDrafts()
		{
			// Deletions go first, then only the change set's added drafts are saved, each for the
			// current user.
			IChangeSet<NoteDraft> changes = _concurrentDraftCollection.GetChangeSet();
			DraftService.DeleteNoteDrafts(changes.DeletedItems.ToList());

			List<NoteDraft> draftsToUpdate = changes.AddedItems.ToList();
			// Attachment bytes are read from their file paths just before saving, so the saved
			// drafts carry the file contents.
			EnrichAttachmentContents(draftsToUpdate);

			DraftService.SaveNoteDrafts(draftsToUpdate, _userAccountService.CurrentUser.BenutzerKey);
		}

		private void EnrichAttachmentContents(List<NoteDraft> drafts)
		{
			foreach (NoteDraft draft in drafts)
			{
				foreach (NoteDraftAttachment draftAttachment in draft.Attachments)
				{
					byte[] contents = _filesystemAccessService.ReadAllBytesFromFile(draftAttachment.Attachment.File.Path);
					draftAttachment.Attachment.File.AttachFileContents(contents);
				}
			}
		}

		private void RemoveDraftForCurrentTicket()
		{
			if (_currentSelectedTicket is { } currentSelectedTicket)
			{
				_concurrentDraftCollection.RemoveDraftsWithTicketKey(currentSelectedTicket.Key);
			}
		}

		internal void UpdateEditorContentsWith(Data.Contracts.Keys.Ticketsystem.TicketKey ticketKey)
		{
			var draft = GetNoteDraft(ticketKey);
			if (draft is not null)
			{
				NoteDraftApplier.ApplyTo(_ticketService, _filesystemAccessService, draft, ViewModel, _attachmentsFactory);
			}
			else
			{
				InitializeViewContents();
			}
		}

		private NoteDraft? GetNoteDraft(Data.Contracts.Keys.Ticketsystem.TicketKey ticketKey)
		{
			// Memory wins over the store; a draft loaded from the store is appended to the
			// collection so later lookups for the same ticket find it in memory.
			if (_concurrentDraftCollection.TryGetDraft(ticketKey, out var draftFromMemory))
			{
				return draftFromMemory;
			}

			var draftFromBackend = GetNotizDraftFromStore(ticketKey);

			if (draftFromBackend is not null)
			{
				_concurrentDraftCollection.AppendDraftsUntracked(draftFromBackend.Yield());
			}

			return draftFromBackend;
		}

		private NoteDraft? GetNotizDraftFromStore(Data.Contracts.Keys.Ticketsystem.TicketKey ticketKey)
		{
			return DraftService.LoadNoteDraft(ticketKey, _userAccountService.CurrentUser.BenutzerKey);
		}

		private void OnTicketsMerged(TicketsMergedMessage obj)
		{
			// Drafts of the source tickets and of the destination ticket are all dropped.
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new[] { obj.DestinationTicket }));
		}

		private void OnTicketsDeleted(TicketsDeletedMessage obj)
		{
			// Each deleted ticket's raw key is wrapped in a TicketKey before the matching drafts
			// are removed.
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new Data.Contracts.Keys.Ticketsystem.TicketKey(x.TicketKey)));
		}

		private void ResetValidation()
		{
			ViewModel.ClearError();
		}

		protected override Task OnInitializeAsync()
		{
			var baseInitializeTask = base.OnInitializeAsync();
			var attachmentsTask = _fileUploadControlController.InitializeAsync();
			// Both initializations run at once; the returned task completes when both have
			// finished.
			return Task.WhenAll(baseInitializeTask, attachmentsTask);
		}

		internal void SetSelectedTicket(CreateNoteModel ticket)
		{
			_currentSelectedTicket = ticket;
		}

		internal void SetCurrentSelectedTicketNull()
		{
			_currentSelectedTicket = null;
		}

		protected override void OnClosing()
		{
			// The finally block unsubscribes and closes the base even when persisting throws; the
			// exception still propagates.
			try
			{
				PersistDrafts();
			}
			finally
			{
				_messageBus.Unsubscribe(_ticketsMergedMessageSubscriptionGuid);
				_messageBus.Unsubscribe(_ticketsDeletedMessageSubscriptionGuid);
				base.OnClosing();
			}
		}

		public void InitializeViewContents()
		{
			// Empty document, no attachments and no validation errors: the state shown for a
			// ticket without a draft.
			ViewModel.ChangeDocumentData(string.Empty);
			_fileUploadControlController.ClearAttachments();
			ResetValidation();
		}

		public void SynchronizeDraftsFromCurrentViewModelState()
		{
			if (_currentSelectedTicket is { } currentSelectedTicket)
			{
				// Raised first so the view can move focus out of the rich text editor before the
				// draft is built from the view model.
				ViewModel.RequestTextCommit();
				NoteDraft noteDraft = _draftFactory.CreateNoteDraft(currentSelectedTicket, ViewModel, _userAccountService.CurrentUser.BenutzerKey, new DraftAttachmentFactory());
				// Adds the snapshot, or updates the one held for this ticket.
				_concurrentDraftCollection.AddOrUpdateDraft(noteDraft);
			}
		}

		public void DropCurrentDraft()
		{
			RemoveDraftForCurrentTicket();
		}

		CYLATRO.Mvvm.Validation.ValidationResult ITicketItemDisplayController.ValidateViewModel()
		{
			return ValidateViewModel();
		}
	}
}
