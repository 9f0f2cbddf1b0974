/*
 * Turns a file chosen in the attachment control into a draft attachment for a note, a message or a
 * phone call. Each of the three builders reads the file's size from disk and wraps the view
 * model's name, extension, hash and path in an AttachmentFile with a new DateiKey. It then nests
 * that file in the kind-specific attachment and draft attachment, each with its own new key. The
 * class holds no state, so the builders can be called in any order.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Inbound.Mailing.DTOs;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.IO;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared
{
	internal class DraftAttachmentFactory
	{
		/// <summary>
		/// The owning user comes straight from the caller here, while the message and phone call
		/// builders read it from the current user of the account service.
		/// </summary>
		internal NoteDraftAttachment BuildNoteDraftAttachment(BenutzerKey benutzerKey, AttachmentViewModel x)
		{
			// FileInfo.Length throws if no file exists at FilePath, and Convert.ToInt32 throws
			// OverflowException for files above int.MaxValue bytes (about 2 GiB), so the size must
			// fit in an int.
			var fileSize = System.Convert.ToInt32(new FileInfo(x.FilePath).Length);
			var attachmentFile =
				new AttachmentFile(
					new DateiKey(),
					benutzerKey,
					x.FileNameWithoutExtension,
					x.FileExtension,
					fileSize,
					x.Hash,
					x.FilePath,
					null);
			var noteAttachment = new NoteAttachment(
				new CYLATRO.Data.Contracts.Keys.Ticketsystem.NotizAnhangKey(), attachmentFile);
			return new NoteDraftAttachment(
				new
				CYLATRO.Data.Contracts.Keys.Ticketsystem.NoteDraftAttachmentKey(), x.FilePath, noteAttachment);
		}

		internal MessageDraftAttachment BuildMessageDraftAttachment(IUserAccountService userAccountService, AttachmentViewModel attachmentViewModel)
		{
			var fileSize = System.Convert.ToInt32(new FileInfo(attachmentViewModel.FilePath).Length);
			var attachmentFile =
				new AttachmentFile(
					new DateiKey(),
					userAccountService.CurrentUser.BenutzerKey,
					attachmentViewModel.FileNameWithoutExtension,
					attachmentViewModel.FileExtension,
					fileSize,
				attachmentViewModel.Hash,
					attachmentViewModel.FilePath,
						null);
			// Message attachments are created with the flag true,
			// FreigabeStatus.RequiresPermission and AttachmentType.Normal, whereas note and phone
			// call attachments take only a key and the file.
			var noteAttachment = new MessageAttachment(true, FreigabeStatus.RequiresPermission,
				new
						CYLATRO.Data.Contracts.Keys.Ticketsystem.NachrichtAnhangKey(),
				attachmentFile, AttachmentType.Normal);
			// The draft receives FileNameWithoutExtension as its second argument, where the note
			// and phone call drafts receive FilePath.
			return new MessageDraftAttachment(
				new
				CYLATRO.Data.Contracts.Keys.Ticketsystem.MessageDraftAttachmentKey(),
				attachmentViewModel.FileNameWithoutExtension,
				noteAttachment);
		}

		internal TelefonatDraftAttachment BuildTelefonatDraftAttachment(IUserAccountService userAccountService, AttachmentViewModel x)
		{
			var fileSize = System.Convert.ToInt32(new FileInfo(x.FilePath).Length);

			var attachmentFile =
				new AttachmentFile(
					new DateiKey(),
					userAccountService.CurrentUser.BenutzerKey,
					x.FileNameWithoutExtension,
					x.FileExtension,
					fileSize,
					x.Hash,
					x.FilePath,
					null);
			var noteAttachment = new TelefonatAttachment(
				new
						CYLATRO.Data.Contracts.Keys.Ticketsystem.TelefonatAnhangKey(), attachmentFile);
			// Same nesting as the note builder: the phone call attachment wraps the file, and the
			// draft wraps that attachment together with FilePath.
			return new TelefonatDraftAttachment(
				new Data.Contracts.Keys.Ticketsystem.TelefonatDraftAttachmentKey(), x.FilePath, noteAttachment);
		}
	}
}
