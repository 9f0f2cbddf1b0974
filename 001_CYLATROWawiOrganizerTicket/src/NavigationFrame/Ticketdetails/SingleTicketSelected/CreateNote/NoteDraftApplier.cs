/*
 * Loads a note draft into the editor: sets the HTML content, clears the attachment list, then
 * writes each draft attachment to a temp file and adds it from there with its hash.
 */
using System.IO;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote
{
	internal static class NoteDraftApplier
	{
		internal static void ApplyTo(TicketService ticketService, IFilesystemAccessService filesystemAccessService, NoteDraft draft, CreateNoteViewModel viewModel, AttachmentViewModelFactory attachmentsFactory)
		{
			viewModel.ChangeDocumentData(draft.HtmlContent);
			viewModel.FileUploadControlViewModel.ClearAttachments();

			foreach (var draftAttachment in draft.Attachments)
			{
				// Each attachment is written under its own file name into a new folder of its own
				// inside the temp folder. Attachments with the same file name therefore keep
				// separate temp files.
				var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				Directory.CreateDirectory(directory);
				var path = Path.Combine(directory, draftAttachment.Attachment.File.GetFileName());
				var fileContents = GetFileContents(ticketService, draftAttachment);
				File.WriteAllBytes(path, fileContents);

				// The hash is computed from the file just written, so it matches the bytes taken
				// from the backend or from the draft.
				var attachment = attachmentsFactory.CreateAttachmentForExistingDraft(path, filesystemAccessService.GetFileHash(path), true);
				viewModel.FileUploadControlViewModel.AddAttachment(attachment);
			}
		}

		private static byte[] GetFileContents(TicketService ticketService, NoteDraftAttachment draftAttachment)
		{
			// A file whose key is not new is fetched from the backend through the ticket service;
			// a new one uses the bytes stored in the draft itself.
			if (!draftAttachment.Attachment.File.Key.IsNew())
			{
				return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
			}

			return draftAttachment.Attachment.File.Contents;
		}
	}
}
