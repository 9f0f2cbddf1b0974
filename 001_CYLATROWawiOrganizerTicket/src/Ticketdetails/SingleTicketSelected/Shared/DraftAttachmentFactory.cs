/*
 * Turns a selected attachment file into the draft attachment objects for notes, messages and phone
 * calls. Each builder reads the file size from disk. It then wraps the path, name, extension and
 * hash in a new AttachmentFile with freshly created keys, and nests that in the kind-specific
 * attachment and draft objects. The note builder takes the user key as an argument, while the
 * message and phone-call builders read it from the account service's current user.
 */
using System;
using System.IO;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;

internal class DraftAttachmentFactory
{
    internal NoteDraftAttachment BuildNoteDraftAttachment(BenutzerKey benutzerKey, AttachmentViewModel x)
    {
        // The file must exist at FilePath, since FileInfo.Length reads it from disk.
        // Convert.ToInt32 throws an OverflowException for files larger than Int32.MaxValue bytes,
        // about 2 GB.
        var dateiGroesse = Convert.ToInt32(new FileInfo(x.FilePath).Length);
        var dateiModel = new AttachmentFile(
            new DateiKey(),
            benutzerKey,
            x.FileNameWithoutExtension,
            x.FileExtension,
            dateiGroesse,
            x.Hash,
            x.FilePath,
            null);
        return new NoteDraftAttachment(
            new NoteDraftAttachmentKey(),
            x.FilePath,
            new NoteAttachment(
                new NotizAnhangKey(),
                dateiModel
            ));
    }

    internal MessageDraftAttachment BuildMessageDraftAttachment(IUserAccountService userAccountService, AttachmentViewModel attachmentViewModel)
    {
        var dateiGroesse = Convert.ToInt32(new FileInfo(attachmentViewModel.FilePath).Length);
        var dateiModel = new AttachmentFile(
            new DateiKey(),
            userAccountService.CurrentUser.BenutzerKey,
            attachmentViewModel.FileNameWithoutExtension,
            attachmentViewModel.FileExtension,
            dateiGroesse,
            attachmentViewModel.Hash,
            attachmentViewModel.FilePath,
            null);

        var messageDraftAttachment = new MessageAttachment(
            true,
            Core.Contracts.AnhangWhitelist.FreigabeStatus.New,
            new NachrichtAnhangKey(),
            dateiModel);
        // Unlike the note and phone-call drafts, the message draft is given the file name without
        // extension instead of the full path.
        return new MessageDraftAttachment(
            new MessageDraftAttachmentKey(),
            attachmentViewModel.FileNameWithoutExtension,
            messageDraftAttachment);
    }

    internal TelefonatDraftAttachment BuildTelefonatDraftAttachment(IUserAccountService userAccountService, AttachmentViewModel x)
    {
        var dateiGroesse = Convert.ToInt32(new FileInfo(x.FilePath).Length);
        var dateiModel = new AttachmentFile(
            new DateiKey(),
            userAccountService.CurrentUser.BenutzerKey,
            x.FileNameWithoutExtension,
            x.FileExtension,
            dateiGroesse,
            x.Hash,
            x.FilePath,
            null);

        return new TelefonatDraftAttachment(
            new TelefonatDraftAttachmentKey(),
            x.FilePath,
            new TelefonatAttachment(
                new TelefonatAnhangKey(),
                dateiModel
            ));
    }
}
