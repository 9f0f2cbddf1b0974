/*
 * Keeps note drafts for each ticket in the note editor. The editor's current state is turned into
 * a draft and kept in an in-memory collection keyed by ticket. When a ticket is shown again, its
 * draft is put back into the view model, and on closing the drafts are written to the draft store.
 * A draft is looked up in memory first; only on a miss is it loaded from the store, and then it is
 * added to the collection with AppendDraftsUntracked. Message-hub handlers drop drafts for merged
 * or deleted tickets. SetSelectedTicket must come before
 * SynchronizeDraftsFromCurrentViewModelState or DropCurrentDraft, because both do nothing while no
 * ticket is selected.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared;
using CYLATRO.Shared.Extensions;
using Easy.MessageHub;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote
{
	public class CreateNoteController : WawiContentControllerBase<CreateNoteViewModel>, ITicketItemDisplayController, IDraftableController
	{
		/// <summary>
		/// Drafts in memory, one per ticket key; its change set decides what PersistDrafts deletes
		/// and what it saves.
		/// </summary>
		private readonly ConcurrentDraftCollection<NoteDraft> _concurrentDraftCollection = new ConcurrentDraftCollection<NoteDraft>();
		private readonly DraftFactory _draftFactory = new DraftFactory();
		private readonly IFilesystemAccessService _filesystemAccessService;
		private readonly IMessageHub _messageBus;
		private readonly IAttachmentsController _fileUploadControlController;
		private readonly AttachmentViewModelFactory _attachmentsFactory;
		/// <summary>
		/// The ticket whose note is being edited; null means no ticket is selected, and then draft
		/// sync and drop skip their work.
		/// </summary>
		private CreateNoteModel _currentSelectedTicket;
		private readonly IUserAccountService _userAccountService;
		/// <summary>
		/// Ids returned by Subscribe, kept so OnClosing can remove exactly these two handlers.
		/// </summary>
		private readonly Guid _ticketsMergedMessageSubscriptionGuid;
		private readonly Guid _ticketsDeletedMessageSubscriptionGuid;
		private readonly TicketService _ticketService;

		public CreateNoteController(IFilesystemAccessService filesystemAccessService, IUserAccountService userAccountService, IMessageHub messageBus,
			TicketService ticketService, IAttachmentsController attachmentsListViewController, AttachmentViewModelFactory attachmentsFactory,
			SaveCommand saveCommand, ResetCommand resetCommand)
		{
			_filesystemAccessService = filesystemAccessService;
			_userAccountService = userAccountService;
			_messageBus = messageBus;
			_ticketService = ticketService;
			_fileUploadControlController = attachmentsListViewController;
			_attachmentsFactory = attachmentsFactory;
			// The note view model reuses the attachments controller's view model, so attachments
			// managed there show up in the note editor.
			ViewModel = new CreateNoteViewModel(_fileUploadControlController.ViewModel, saveCommand, resetCommand);
			// Handlers are active from construction until OnClosing, so drafts of merged or
			// deleted tickets are discarded for the controller's whole lifetime.
			_ticketsMergedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged);
			_ticketsDeletedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted);
		}

		public ValidationResult ValidateViewModel()
		{
			return ViewModel.Validator.ValidateObject(ViewModel);
		}

		/// <summary>
		/// Writes the collection's change set to the draft store: removed drafts are deleted, then
		/// added drafts are saved under the current user's key once their attachment bytes have
		/// been read.
		/// </summary>
		public void PersistDrafts()
		{
			var draftCollectionChangeSet = _concurrentDraftCollection.GetChangeSet();
			DraftService.DeleteNoteDrafts(draftCollectionChangeSet.DeletedItems.ToList());

			var drafts = draftCollectionChangeSet.AddedItems.ToList();
			// The bytes must be on the file objects before saving, because NoteDraftApplier later
			// uses File.Contents for attachments whose key is still new.
			EnrichAttachmentContents(drafts);
			DraftService.SaveNoteDrafts(drafts, _userAccountService.CurrentUser.BenutzerKey);
		}

		/// <summary>
		/// For every attachment of every draft, reads the file at its path and attaches the bytes
		/// to the same file object.
		/// </summary>
		private void EnrichAttachmentContents(List<NoteDraft> drafts)
		{
			foreach (var draft in drafts)
			foreach (var draftAttachment in draft.Attachments)
				draftAttachment.Attachment.File.AttachFileContents(
					_filesystemAccessService.ReadAllBytesFromFile(draftAttachment.Attachment.File.Path));
		}

		private void RemoveDraftForCurrentTicket()
		{
			if (_currentSelectedTicket != null)
				_concurrentDraftCollection.RemoveDraftsWithTicketKey(_currentSelectedTicket.Key);
		}

		/// <summary>
		/// Restores the editor for a ticket: a draft from memory or from the store is applied; with
		/// no draft, the text is emptied, attachments are cleared and validation errors are reset.
		/// </summary>
		internal void UpdateEditorContentsWith(TicketKey ticketKey)
		{
			var existingDraft = GetDraftForTicket(ticketKey);
			if (existingDraft != null)
				NoteDraftApplier.ApplyTo(_ticketService, _filesystemAccessService, existingDraft, ViewModel, _attachmentsFactory);
			else
				InitializeViewContents();
		}

		/// <summary>
		/// Returns null when neither memory nor the store has a draft. A draft loaded from the
		/// store is cached, so the next call for the same ticket does not query the store again.
		/// </summary>
		private NoteDraft GetDraftForTicket(TicketKey ticketKey)
		{
			if (_concurrentDraftCollection.TryGetDraft(ticketKey, out var existingDraft))
				return existingDraft;

			var draftFromStore = GetNotizDraftFromStore(ticketKey);
			if (draftFromStore != null)
				_concurrentDraftCollection.AppendDraftsUntracked(EnumerableExtensions.Yield(draftFromStore));
			return draftFromStore;
		}

		private NoteDraft GetNotizDraftFromStore(TicketKey ticketKey)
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
			// Deleted tickets carry a raw key, which is wrapped in TicketKey to match the
			// collection's keys.
			_concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new TicketKey(x.TicketKey)));
		}

		private void ResetValidation()
		{
			ViewModel.ClearError();
		}

		/// <summary>
		/// The base initialization and the attachments controller start together; the returned task
		/// completes when both have finished.
		/// </summary>
		protected override Task OnInitializeAsync()
		{
			var initializationViewModel = base.OnInitializeAsync();
			var initializeFileUploadControlViewModel = _fileUploadControlController.InitializeAsync();

			return Task.WhenAll(initializationViewModel, initializeFileUploadControlViewModel);
		}

		internal void SetSelectedTicket(CreateNoteModel ticket)
		{
			_currentSelectedTicket = ticket;
		}

		internal void SetCurrentSelectedTicketNull()
		{
			_currentSelectedTicket = null;
		}

		/// <summary>
		/// Drafts are persisted before teardown; the finally block releases both subscriptions and
		/// runs the base closing even if saving throws.
		/// </summary>
		protected override void OnClosing()
		{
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
			ViewModel.ChangeDocumentData(string.Empty);
			_fileUploadControlController.ClearAttachments();
			ResetValidation();
		}

		ValidationResult ITicketItemDisplayController.ValidateViewModel()
		{
			return ValidateViewModel();
		}

		/// <summary>
		/// Builds a draft from the current editor state for the selected ticket and adds it, or
		/// updates the entry for that ticket.
		/// </summary>
		public void SynchronizeDraftsFromCurrentViewModelState()
		{
			if (_currentSelectedTicket != null)
			{
				var draftFromCurrentViewModel = _draftFactory.CreateNoteDraft(_currentSelectedTicket,
					ViewModel, _userAccountService.CurrentUser.BenutzerKey, new DraftAttachmentFactory());

				_concurrentDraftCollection.AddOrUpdateDraft(draftFromCurrentViewModel);
			}
		}

		public void DropCurrentDraft()
		{
			RemoveDraftForCurrentTicket();
		}
	}
}
