/*
 * Holds the state of the note editor: the note text, the file upload sub-view model and the save
 * and cancel commands, all set once in the constructor.
 */
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateNote
{
    /// <inheritdoc />
    public sealed class CreateNoteViewModel : WawiViewModelBase
    {
        private string _noteContent;

        internal CreateNoteViewModel([NotNull] FileUploadControlViewModel fileUploadControlViewModel, SaveCommand saveCommand, ResetCommand cancelCommand)
        {
            FileUploadControlViewModel = fileUploadControlViewModel;
            SaveCommand = saveCommand;
            CancelCommand = cancelCommand;
            // Registering the rule here is what makes the controller's ValidateObject call reject
            // blank note text before a save.
            Validator.ValidationRules.Add(new ContentValidationRule());
        }

        /// <summary>
        /// Gets or sets the note content.
        /// </summary>
        /// <value>The note content.</value>
        public string NoteContent
        {
            get => _noteContent;
            set => SetField(ref _noteContent, value);
        }

        public FileUploadControlViewModel FileUploadControlViewModel { get; }

        public SaveCommand SaveCommand { get; }

        public ResetCommand CancelCommand { get; }
    }
}
