/*
 * View model of the note editor: HTML content starting empty, the attachment list, save and cancel
 * commands, and a content rule that rejects empty text.
 */
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote
{
	public sealed class CreateNoteViewModel : HtmlContentViewModelBase
	{
		/// <summary>
		/// Raised by RequestTextCommit; the view handles it by moving focus out of the editor.
		/// Deactivate raises it too.
		/// </summary>
		internal event System.Action? TextCommitRequested;

		internal CreateNoteViewModel(AttachmentsControlViewModel fileUploadControlViewModel, SaveCommand saveCommand, ResetCommand resetCommand)
			: base(string.Empty)
		{
			SaveCommand = saveCommand;
			CancelCommand = resetCommand;
			FileUploadControlViewModel = fileUploadControlViewModel;
			Validator.AddValidationRule(new ContentValidationRule());
		}

		public AttachmentsControlViewModel FileUploadControlViewModel { get; }
		
		public SaveCommand SaveCommand { get; internal set; }
		
		public ResetCommand CancelCommand { get; internal set; }

		internal void Deactivate()
		{
			RequestTextCommit();
		}

		internal void RequestTextCommit()
		{
			TextCommitRequested?.Invoke();
		}
	}
}
