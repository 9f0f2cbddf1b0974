/*
 * Wraps an attachment for display. Its path, name, size text and new flag are computed once in the
 * constructor, so later changes to the attachment don't show up.
 */
using JetBrains.Annotations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.ComponentModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class UploadedFileViewModel
    {
        internal UploadedFileViewModel(Attachment ticketAttachment)
        {
            TicketAttachment = ticketAttachment;

            EntireFilePath = GetEntireFilePath();
            FileNameWithExtension = GetFileNameWithExtension();
            // Size is already in kilobytes, so a size of 12 gives "12 kB".
            FileSize = $"{ticketAttachment.File.Size} kB";
            IsNew = ticketAttachment.File.Key.IsNew();
        }

        private string GetFileNameWithExtension()
        {
            return TicketAttachment.File.Name + TicketAttachment.File.Extension;
        }

        /// <summary>
        /// A new file points to its local path. A stored file gets only its name plus extension,
        /// e.g. report and .pdf give report.pdf.
        /// </summary>
        private string GetEntireFilePath()
        {
            return TicketAttachment.File.Key.IsNew() ? TicketAttachment.File.Path : TicketAttachment.File.Name + TicketAttachment.File.Extension;
        }

        [Localizable(false)]
        public string EntireFilePath { get; }

        [Localizable(false)]
        public string FileNameWithExtension { get; }

        [Localizable(false)]
        public string FileSize { get; }

        [NotNull]
        public Attachment TicketAttachment { get; }

        public bool IsNew { get; }
    }
}
