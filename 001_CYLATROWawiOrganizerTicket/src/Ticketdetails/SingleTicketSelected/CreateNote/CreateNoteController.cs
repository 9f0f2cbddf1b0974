/*
 * Keeps per-ticket note drafts in an in-memory draft collection and moves them between the note
 * editor's view model, the draft store and the message bus. When a ticket is shown,
 * UpdateEditorContentsWith looks for its draft in memory, then in the store, and either applies it
 * to the view model or clears the editor. SynchronizeDraftsFromCurrentViewModelState turns the
 * editor state into a draft for the ticket given to SetSelectedTicket, and does nothing while none
 * is set. Merge and delete messages drop the drafts of the affected tickets. On closing, the
 * collected changes are saved to or deleted from the store before the bus subscriptions are
 * released.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote
{
    public sealed class CreateNoteController : WawiContentControllerBase<CreateNoteViewModel>, ITicketItemDisplayController, IDraftableController
    {
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageHub _messageBus;
        private readonly TicketService _ticketService;
        private readonly AttachmentViewModelFactory _attachmentsFactory;
        /// <summary>
        /// Null while no ticket is selected; creating or removing the current draft then does
        /// nothing.
        /// </summary>
        private CreateNoteModel _currentSelectedTicket;
        /// <summary>
        /// PersistDrafts reads the added and deleted drafts from this collection's change set.
        /// </summary>
        private readonly ConcurrentDraftCollection<NoteDraft> _concurrentDraftCollection = new ConcurrentDraftCollection<NoteDraft>();
        private readonly DraftFactory _draftFactory = new DraftFactory();
        private readonly IAttachmentsController _fileUploadControlController;
        /// <summary>
        /// Subscription ids are kept so OnClosing can unsubscribe both handlers.
        /// </summary>
        private readonly Guid _ticketsMergedMessageSubscriptionGuid;
        private readonly Guid _ticketsDeletedMessageSubscriptionGuid;
        public CreateNoteController(IFilesystemAccessService filesystemAccessService, IUserAccountService userAccountService,
            IMessageHub messageBus, TicketService ticketService, IAttachmentsController attachmentsListViewController, AttachmentViewModelFactory attachmentsFactory,
            SaveCommand saveCommand, ResetCommand resetCommand)
        {
            _filesystemAccessService = filesystemAccessService;
            _userAccountService = userAccountService;
            _messageBus = messageBus;
            _ticketService = ticketService;
            _fileUploadControlController = attachmentsListViewController;
            _attachmentsFactory = attachmentsFactory;
            // The view model is built on the attachments controller's own view model, so clearing
            // attachments through the controller also changes what the note shows.
            ViewModel = new CreateNoteViewModel(attachmentsListViewController.ViewModel, saveCommand, resetCommand);
            _ticketsMergedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged);
            _ticketsDeletedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted);
        }

        public ValidationResult ValidateViewModel()
        {
            return ViewModel.Validator.ValidateObject(ViewModel, ValidationCompleteness.NoPropertyAndComposites);
        }

        public void PersistDrafts()
        {
            // Deleted drafts are removed from the store before the added ones are saved under the
            // current user's key.
            var allChangesMade = _concurrentDraftCollection.GetChangeSet();

            DraftService.DeleteNoteDrafts(allChangesMade.DeletedItems.ToList());
            
            var drafts = allChangesMade.AddedItems.ToList();
            // Reads each attachment's bytes from its file path into the draft before saving, so
            // the saved draft carries the file contents.
            EnrichAttachmentContents(drafts);
            DraftService.SaveNoteDrafts(drafts, _userAccountService.CurrentUser.BenutzerKey);
        }

        private void EnrichAttachmentContents(System.Collections.Generic.List<NoteDraft> drafts)
        {
            // Flattens the attachments of all drafts; with no drafts or no attachments, no file is
            // read.
            foreach (var noteDraftAttachment in from draft in drafts from noteDraftAttachment in draft.Attachments select noteDraftAttachment)
            {
                var fileContents = _filesystemAccessService.ReadAllBytesFromFile(noteDraftAttachment.Attachment.File.Path);
                noteDraftAttachment.Attachment.File.AttachFileContents(fileContents);
            }
        }

        private void RemoveDraftForCurrentTicket()
        {
            var current = _currentSelectedTicket;
            if (current is null)
                return;

            _concurrentDraftCollection.RemoveDraftsWithTicketKey(current.Key);
        }

        internal void UpdateEditorContentsWith(TicketKey key)
        {
            var noteDraft = GetNoteDraft(key);

            if (noteDraft is not null)
                NoteDraftApplier.ApplyTo(_ticketService, _filesystemAccessService, noteDraft, ViewModel, _attachmentsFactory);
            else
                InitializeViewContents();
        }

        private NoteDraft GetNoteDraft(TicketKey key)
        {
            // The in-memory collection is checked first. A store hit is appended to it untracked,
            // and a miss returns null, so the caller clears the editor.
            if (_concurrentDraftCollection.TryGetDraft(key, out var cachedDraft))
                return cachedDraft;

            var draftFromStore = GetNotizDraftFromStore(key);
            if (draftFromStore is not null)
                _concurrentDraftCollection.AppendDraftsUntracked(draftFromStore.Yield());

            return draftFromStore;
        }

        private NoteDraft GetNotizDraftFromStore(TicketKey key)
        {
            var noteDraft = DraftService.LoadNoteDraft(key, _userAccountService.CurrentUser.BenutzerKey);
            return noteDraft;
        }

        private void OnTicketsMerged(TicketsMergedMessage obj)
        {
            // Drops the drafts of the merged source tickets and also of the destination ticket.
            _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new[] { obj.DestinationTicket }));
        }

        private void OnTicketsDeleted(TicketsDeletedMessage obj)
        {
            // Deleted tickets carry raw keys, which are wrapped into TicketKey values before
            // matching.
            _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new TicketKey(x.TicketKey)));
        }

        private void ResetValidation()
        {
            ViewModel.ClearError();
        }

        protected override Task OnInitializeAsync()
        {
            var baseTask = base.OnInitializeAsync();
            var fileUploadInitialization = _fileUploadControlController.InitializeAsync();
            // Both initializations run at the same time, and the returned task completes only when
            // both have finished.
            return Task.WhenAll(baseTask, fileUploadInitialization);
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
            // The finally block releases the bus subscriptions and closes the base even when
            // persisting the drafts throws.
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
            // Resets the editor to empty content, no attachments and no validation errors.
            ViewModel.ChangeDocumentData(string.Empty);
            _fileUploadControlController.ClearAttachments();
            ResetValidation();
        }

        public void SynchronizeDraftsFromCurrentViewModelState()
        {
            var current = _currentSelectedTicket;
            if (current is null)
                return;
            
            // The text commit must come first so the rich text editor's typed text reaches the
            // view model before the draft is built from it.
            ViewModel.RequestTextCommit();
            var draft = _draftFactory.CreateNoteDraft(current, ViewModel, _userAccountService.CurrentUser.BenutzerKey, new DraftAttachmentFactory());
            _concurrentDraftCollection.AddOrUpdateDraft(draft);
        }

        public void DropCurrentDraft()
        {
            // The draft is removed from the collection before the editor is cleared.
            RemoveDraftForCurrentTicket();
            InitializeViewContents();
        }

        /// <summary>
        /// The explicit interface member forwards to the public ValidateViewModel.
        /// </summary>
        ValidationResult ITicketItemDisplayController.ValidateViewModel() => ValidateViewModel();
    }
}
