/*
 * Drives the note editor of the ticket editor: it keeps the ticket selection, turns the view
 * model's text and attached files into a note on save, and caches note drafts, one per ticket.
 * Drafts are loaded from the draft service during initialization, swapped as the selection
 * changes, and written back only by PersistDrafts. Saving, drafting and restoring act only when
 * exactly one ticket is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;
using Easy.MessageHub;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateNote
{
    /// <inheritdoc cref="WawiContentControllerBase{T}" />
    /// <inheritdoc cref="IDraftableView" />
    public class CreateNoteViewController : WawiContentControllerBase<CreateNoteViewModel>, IDraftableView
    {
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageHub _publisher;
        private readonly ITicketService _ticketService;
        private readonly IDraftService _draftService;
        /// <summary>
        /// Starts empty, so saving and draft handling do nothing until a selection is set.
        /// </summary>
        private List<Core.Domain.Ticket.Ticket> _currentlySelectedTickets = new List<Core.Domain.Ticket.Ticket>();
        /// <summary>
        /// Drafts are matched to tickets by TicketKey and kept in memory until PersistDrafts.
        /// </summary>
        private readonly List<NoteDraft> _drafts = new List<NoteDraft>();

        internal CreateNoteViewController([NotNull] IFileUploadFileSystemService fileSystemService, [NotNull] IUserAccountService userAccountService, [NotNull] IMessageHub publisher,
            [NotNull] ITicketService ticketService, [NotNull] IDraftService draftService, 
            [NotNull] SaveCommand saveCommand, [NotNull] ResetCommand cancelCommand)
        {
            _userAccountService = userAccountService;
            _publisher = publisher;
            _ticketService = ticketService;
            _draftService = draftService;

            var fileUploadControlController = new FileUploadControlController(fileSystemService, userAccountService, ticketService);
            ViewModel = new CreateNoteViewModel(fileUploadControlController.ViewModel, saveCommand, cancelCommand);
        }

        /// <inheritdoc />
        public bool SaveInput()
        {
            var tickets = _currentlySelectedTickets;
            // Returning false leaves the user's input in the view model untouched.
            if (tickets.Count != 1)
                return false;

            var validationResult = ViewModel.Validator.ValidateObject(ViewModel);
            if (validationResult.Errors.Any())
                return false;

            var ticket = tickets[0];
            var creator = Core.Domain.Creator.CreatorModel.CurrentUser;
            var notizInhalt = ViewModel.NoteContent;

            var attachments = new List<NoteAttachment>();
            foreach (var fileEntry in ViewModel.FileUploadControlViewModel.AttachedFiles)
            {
                var noteAttachment = new NoteAttachment(new NotizAnhangKey(),fileEntry.TicketAttachment.File);
                attachments.Add(noteAttachment);
            }
            var changeTrackingCollection = new ChangeTrackingCollection<NoteAttachment>();
            // The note starts with an empty change-tracking collection; the attachments, each with
            // a fresh key, are added to that collection after the note is attached to the ticket.
            ticket.AddNotes(new List<Note>
            {
                TicketFactory.CreateNote(new NotizKey(),notizInhalt, changeTrackingCollection, DateTime.Now, creator)
            });
            changeTrackingCollection.AddRange(attachments);

            var list = new List<Core.Domain.Ticket.Ticket>
            {
                ticket
            };
            _ticketService.EditTickets(list, _userAccountService.CurrentUser.BenutzerKey);

            // The ticket is read back after editing, and that reloaded result is what the message
            // carries.
            var updatedTicket = _ticketService.GetTickets(new List<TicketKey> { ticket.Key }, _userAccountService.CurrentUser.BenutzerKey);
            _publisher.Publish(new TicketNotesChangedMessage(updatedTicket));
            // The saved note's draft is dropped from the cache; the editor fields themselves are
            // not cleared here.
            RemoveDraftForCurrentTicket();
            return true;
        }

        internal void ResetViewModel()
        {
            ViewModel.NoteContent = string.Empty;
            ViewModel.FileUploadControlViewModel.AttachedFiles.Clear();
            RemoveDraftForCurrentTicket();
            ResetValidation();
        }

        private void ResetValidation()
        {
            ViewModel.AssignValidationResult(ValidationConstants.NoError());
        }

        /// <inheritdoc />
        protected override Task OnInitializeAsync()
        {
            var taskBase = base.OnInitializeAsync();
            // Drafts load synchronously here, before the base task is returned, whether or not
            // that task has finished.
            LoadDraftsFromDatabase();
            return taskBase;
        }

        internal void SetCurrentlySelectedTickets(List<Core.Domain.Ticket.Ticket> tickets, bool saveOrRestoreDrafts)
        {
            // Order matters: the draft is saved while the old selection is still current, then the
            // selection is swapped, then the new ticket's draft is restored. Example: moving from
            // sole ticket A to ticket B stores A's text as A's draft, then shows B's draft or, if
            // B has none, an empty editor.
            if (saveOrRestoreDrafts)
                SaveCurrentAsDraft();

            _currentlySelectedTickets = tickets;
            if (saveOrRestoreDrafts)
                RestoreDraft();
        }

        /// <inheritdoc />
        public void LoadDraftsFromDatabase()
        {
            // Appends without clearing, so drafts already cached stay alongside the loaded ones.
            _drafts.AddRange(_draftService.LoadDraftNotes(_userAccountService.CurrentUser.BenutzerKey));
        }

        /// <inheritdoc />
        public void SaveCurrentAsDraft()
        {
            if (_currentlySelectedTickets.Count == 1)
            {
                // Null content is stored as an empty string; each attached file keeps its full
                // path and a new attachment for its file.
                var noteDraft = new NoteDraft(new NoteDraftKey(), _currentlySelectedTickets.First().Key, ViewModel.NoteContent ?? string.Empty, 
                    ViewModel.FileUploadControlViewModel.AttachedFiles.Select(x => 
                    new NoteDraftAttachment(new NoteDraftAttachmentKey(),x.EntireFilePath, 
                        new NoteAttachment(new NotizAnhangKey(),x.TicketAttachment.File))).ToList());
                // Removing first replaces an older draft for this ticket instead of duplicating
                // it.
                RemoveDraftForCurrentTicket();
                _drafts.Add(noteDraft);
            }
        }

        /// <inheritdoc />
        public void PersistDrafts()
        {
            _draftService.SaveNoteDrafts(_drafts, _userAccountService.CurrentUser.BenutzerKey);
        }

        /// <inheritdoc />
        public void RestoreDraft()
        {
            // With no cached drafts at all, or not exactly one selected ticket, the editor keeps
            // what it currently shows.
            if (_drafts.Any() && _currentlySelectedTickets.Count == 1)
            {
                var draft = _drafts.FirstOrDefault(x => x.TicketKey == _currentlySelectedTickets.Single().Key);
                if (draft == null)
                {
                    // A ticket without a draft gets an empty editor and reset validation.
                    ResetViewModel();
                    return;
                }

                ViewModel.NoteContent = draft.Content;
                var attachedFiles = new List<UploadedFileViewModel>();
                foreach (var noteAttachment in draft.Attachments)
                {
                    var viewModel = new UploadedFileViewModel(new NoteAttachment(new NotizAnhangKey(), noteAttachment.Attachment.File));
                    attachedFiles.Add(viewModel);
                }

                // Clearing first keeps the previous ticket's files out; validation is not reset on
                // this path.
                ViewModel.FileUploadControlViewModel.Clear();
                ViewModel.FileUploadControlViewModel.AddFilesToCurrentlyUploadedAttachments(attachedFiles);
            }
        }

        /// <inheritdoc />
        public void RemoveDraftForCurrentTicket()
        {
            if (_currentlySelectedTickets.Any())
            {
                // Expects exactly one selected ticket: Single throws when the selection holds more
                // than one.
                _drafts.RemoveAll(x => x.TicketKey == _currentlySelectedTickets.Single().Key);
            }
        }
    }
}
