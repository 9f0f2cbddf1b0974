using System.IO;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote
{
	internal static class NoteDraftApplier
	{
		/// <summary>
		/// Overwrites the editor text and replaces every attachment with the draft's attachments.
		/// Each file is written under its own file name into a separate folder inside the temp folder,
		/// so attachments with the same name do not overwrite one another there.
		/// </summary>
		internal static void ApplyTo(TicketService ticketService, IFilesystemAccessService filesystemAccessService, NoteDraft draft,
			CreateNoteViewModel viewModel, AttachmentViewModelFactory attachmentsFactory)
		{
			viewModel.ChangeDocumentData(draft.HtmlContent);
			viewModel.FileUploadControlViewModel.ClearAttachments();

			foreach (var draftAttachment in draft.Attachments)
			{
				var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
				var filepath = Path.Combine(directory, draftAttachment.Attachment.File.GetFileName());
				var fileContents = GetFileContents(ticketService, draftAttachment);
				File.WriteAllBytes(filepath, fileContents);

				viewModel.FileUploadControlViewModel.AddAttachment(
					attachmentsFactory.CreateAttachmentForExistingDraft(filepath, filesystemAccessService.GetFileHash(filepath), true));
			}
		}

		/// <summary>
		/// Attachments already stored on the server are fetched by key. New ones carry their bytes
		/// inside the draft, filled in by EnrichAttachmentContents when the draft was saved.
		/// </summary>
		private static byte[] GetFileContents(TicketService ticketService, NoteDraftAttachment draftAttachment)
		{
			if (!draftAttachment.Attachment.File.Key.IsNew())
				return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
			else
				return draftAttachment.Attachment.File.Contents;
		}
	}
}
