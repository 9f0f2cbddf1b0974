/*
 * Drives the create-telefonat panel of a single selected ticket and keeps unsaved telefonat drafts
 * per ticket for the current session. SetSelectedTicket decides which ticket later draft
 * operations refer to. SynchronizeDraftsFromCurrentViewModelState turns the view model into a
 * draft in an in-memory collection, and DropCurrentDraft removes it and clears the form.
 * PersistDrafts writes that collection's change set through DraftService, deleting first, then
 * saving additions with attachment bytes read from disk. Message-hub subscriptions for merged and
 * deleted tickets prune affected drafts, and OnClosing persists and then unsubscribes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.Shared;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    public sealed class CreateTelefonatController : WawiContentControllerBase<CreateTelefonatViewModel>,
                                                     ITicketItemDisplayController, IDraftableController
    {
        /// <summary>
        /// Session store of drafts; its change set of added and deleted items is what PersistDrafts
        /// writes.
        /// </summary>
        private readonly ConcurrentDraftCollection<TelefonatDraft> _concurrentDraftCollection = new();

        private readonly DraftFactory _draftFactory = new();
        private readonly IFilesystemAccessService _filesystemService;
        private readonly IAttachmentsController _fileUploadControlController;
        private readonly IMessageHub _messageBus;
        private readonly Guid _ticketsMergedSubscriptionGuid;
        private readonly Guid _ticketsDeletedMessageSubscriptionGuid;
        private readonly IUserAccountService _userAccountService;
        /// <summary>
        /// Null means no ticket is selected; draft synchronization and removal then do nothing.
        /// </summary>
        private CreateTelefonatModel _currentSelectedTicket;

        public CreateTelefonatController(
            IUserAccountService userAccountService,
            IMessageHub messageBus,
            IFilesystemAccessService filesystemService,
            IAttachmentsController attachmentsListViewController, SaveCommand saveCommand, ResetCommand resetCommand)
        {
            _userAccountService = userAccountService;
            _messageBus = messageBus;
            _filesystemService = filesystemService;
            // Both subscription ids are kept so OnClosing can unsubscribe; without that the hub
            // would keep calling this controller after it closes.
            _ticketsMergedSubscriptionGuid = _messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged);
            _ticketsDeletedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted);
            
            _fileUploadControlController = attachmentsListViewController;
            ViewModel = new CreateTelefonatViewModel(_fileUploadControlController.ViewModel, saveCommand, resetCommand);
        }

        public void PersistDrafts()
        {
            var changeSetForCurrentSession = _concurrentDraftCollection.GetChangeSet();

            //Ordering matters here in case the user deletes and recreates the draft again in the same session
            DraftService.DeleteTelefonatDrafts(changeSetForCurrentSession.DeletedItems.ToList());

            // Added drafts get their attachment bytes loaded before saving, since the draft built
            // from the view model holds file paths rather than contents.
            var addedDrafts = changeSetForCurrentSession.AddedItems.ToList();
            EnrichAttachmentContents(addedDrafts);
            DraftService.SaveTelefonatDrafts(addedDrafts, _userAccountService.CurrentUser.BenutzerKey);
        }

        private void EnrichAttachmentContents(System.Collections.Generic.List<TelefonatDraft> drafts)
        {
            foreach (var draft in drafts)
            {
                foreach (var draftAttachment in draft.Attachments)
                {
                    // Reads each attachment from its local path, so the file must still exist when
                    // drafts are persisted.
                    var fileContents = _filesystemService.ReadAllBytesFromFile(draftAttachment.Attachment.File.Path);
                    draftAttachment.Attachment.File.AttachFileContents(fileContents);
                }
            }
        }

        private void OnTicketsMerged(TicketsMergedMessage obj)
        {
            // Drafts of the tickets merged away and of the destination ticket are all dropped, not
            // only those of the removed tickets.
            _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new[] {obj.DestinationTicket}));
        }

        private void OnTicketsDeleted(TicketsDeletedMessage obj)
        {
            // Each deleted ticket's TicketKey value is wrapped in the TicketKey key type that the
            // collection matches on.
            _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new Data.Contracts.Keys.Ticketsystem.TicketKey(x.TicketKey)));
        }

        internal void ResetViewModel()
        {
            // Clears the editor, the phone number and the attachments, leaving the selected
            // direction as it was.
            ViewModel.ChangeDocumentData(string.Empty);
            ViewModel.Telefonnummer = string.Empty;

            //Order matters
            ViewModel.FileUploadControlViewModel.ClearAttachments();
            ResetValidation();
        }

        private void ResetValidation()
        {
            ViewModel.ClearError();
        }

        
        protected override async Task OnInitializeAsync()
        {
            // The attachments controller is initialized before the base controller;
            // ConfigureAwait(true) resumes on the captured context, so the work after each await
            // stays on the UI thread.
            await _fileUploadControlController.InitializeAsync().ConfigureAwait(true);
            await base.OnInitializeAsync().ConfigureAwait(true);
        }

        internal void SetSelectedTicket(CreateTelefonatModel ticket)
        {
            _currentSelectedTicket = ticket;
        }

        internal void SetCurrentSelectedTicketNull()
        {
            _currentSelectedTicket = null;
        }

        protected override void OnClosing()
        {
            try
            {
                // Drafts are written before unsubscribing; the finally block unsubscribes and
                // closes the base even if persisting throws.
                PersistDrafts();
            }
            finally
            {
                _messageBus.Unsubscribe(_ticketsMergedSubscriptionGuid);
                _messageBus.Unsubscribe(_ticketsDeletedMessageSubscriptionGuid);
                base.OnClosing();
            }
        }

        internal ValidationResult ValidateViewModel()
        {
            return ViewModel.Validator.ValidateObject(ViewModel);
        }

        private void RemoveDraftForCurrentTicket()
        {
            // Copying the field to a local means the null check and the use see the same ticket
            // even if the selection is cleared in between.
            var currentSelectedTicket = _currentSelectedTicket;
            if (currentSelectedTicket is not null)
            {
                _concurrentDraftCollection.RemoveDraftsWithTicketKey(currentSelectedTicket.Key);
            }
        }

        public void SynchronizeDraftsFromCurrentViewModelState()
        {
            var currentSelectedTicket = _currentSelectedTicket;
            if (currentSelectedTicket is not null)
            {
                // Raises TextCommitRequested; the view then moves keyboard focus off the rich
                // editor, so typed text reaches HtmlContent before the draft reads it.
                ViewModel.RequestTextCommit();
                // Every call builds a new draft with a fresh key from the current form state and
                // hands it to AddOrUpdateDraft.
                var draft = _draftFactory.CreateTelefonatDraft(currentSelectedTicket, ViewModel, _userAccountService, new DraftAttachmentFactory());
                _concurrentDraftCollection.AddOrUpdateDraft(draft);
            }
        }

        public void DropCurrentDraft()
        {
            RemoveDraftForCurrentTicket();
            ResetViewModel();
        }

        /// <summary>
        /// Explicit interface member that forwards to the internal ValidateViewModel.
        /// </summary>
        ValidationResult ITicketItemDisplayController.ValidateViewModel()
        {
            return ValidateViewModel();
        }
    }
}
