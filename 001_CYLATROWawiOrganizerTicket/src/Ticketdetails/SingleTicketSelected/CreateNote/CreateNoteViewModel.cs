/*
 * View model of the note editor. Its base class holds the HTML content, and it adds the
 * attachments view model and the save and cancel commands. A validation rule reports an error when
 * the content is empty. RequestTextCommit raises an event that the view handles by moving focus
 * out of the rich text editor.
 */
using System;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote
{
    public sealed class CreateNoteViewModel : HtmlContentViewModelBase
    {
        /// <summary>
        /// Raised by RequestTextCommit; the view subscribes while this view model is its data
        /// context.
        /// </summary>
        internal event Action TextCommitRequested;

        public AttachmentsControlViewModel FileUploadControlViewModel { get; }

        public SaveCommand SaveCommand { get; internal set; }

        public ResetCommand CancelCommand { get; internal set; }

        internal CreateNoteViewModel(AttachmentsControlViewModel fileUploadControlViewModel, SaveCommand saveCommand, ResetCommand resetCommand)
            : base(string.Empty)
        {
            SaveCommand = saveCommand;
            CancelCommand = resetCommand;
            FileUploadControlViewModel = fileUploadControlViewModel;
            // The rule only checks HtmlContent and reports an error when it is null or empty.
            Validator.AddValidationRule(new ContentValidationRule());
        }

        /// <summary>
        /// Commits pending editor text when the note editor is deactivated.
        /// </summary>
        internal void Deactivate()
        {
            RequestTextCommit();
        }

        internal void RequestTextCommit()
        {
            // Richtext-Control usually commits the typed text as soon as it loses focus
            // now additionally, the control should commit the content whenever the view is left.
            TextCommitRequested?.Invoke();
        }
    }
}
