/*
 * Content controller for the file upload view model that takes a ticket's existing attachments and
 * reports the attachments added to them.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public interface IFileUploadControlController : IContentController<FileUploadControlViewModel>
    {
        void SetAttachments(IEnumerable<Attachment> existingAttachments);
        IReadOnlyCollection<Attachment> GetAddedAttachments();
    }
}
