using System.Collections.Generic;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    /// <summary>
    /// A controller for the attachments control. Goal is to show a list of files with respective actions (e.g. download) and to manage added files (e.g. add/remove operations).
    /// </summary>
    public interface IAttachmentsController : IContentController<AttachmentsControlViewModel>
    {
        /// <summary>
        /// Gives only the files added in this control, not the ones already attached to the ticket.
        /// </summary>
        IReadOnlyList<AttachmentViewModel> GetAddedAttachments();

        void AddAttachment(AttachmentViewModel viewModel);

        void ClearAttachments();

        /// <summary>
        /// Sets the linked processes together with the ones of interest, so both are replaced in
        /// one call.
        /// </summary>
        void SetVorgaenge(IEnumerable<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge);
    }
}
