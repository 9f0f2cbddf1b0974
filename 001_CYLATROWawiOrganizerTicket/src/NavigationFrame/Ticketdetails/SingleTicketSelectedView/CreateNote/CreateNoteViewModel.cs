/*
 * View model for the note editor. It takes its HTML content from the base class and adds the
 * shared attachments view model and the save and cancel commands. Deactivate raises an event that
 * the view uses to pull focus out of the editor.
 */
using DevExpress.Mvvm.DataAnnotations;
using System;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Controls.RichEditControl.Views;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote
{
	public sealed class CreateNoteViewModel : HtmlContentViewModelBase
	{
		internal event Action DeactivationRequested;

		internal CreateNoteViewModel(AttachmentsControlViewModel fileUploadControlViewModel, SaveCommand saveCommand, ResetCommand resetCommand)
		{
			SaveCommand = saveCommand;
			// The ResetCommand is exposed to the view as CancelCommand.
			CancelCommand = resetCommand;
			FileUploadControlViewModel = fileUploadControlViewModel;
			// ContentValidationRule is applied when the controller's ValidateViewModel checks this
			// view model.
			Validator.AddValidationRule(new ContentValidationRule());
		}

		internal void Deactivate()
		{
			DeactivationRequested?.Invoke();
		}

		public AttachmentsControlViewModel FileUploadControlViewModel { get; }

		public SaveCommand SaveCommand { get; internal set; }

		public ResetCommand CancelCommand { get; internal set; }
	}
}
