/*
 * Controller of the attachments control's view model: returns the added attachments, adds one,
 * clears them all, and takes the assigned and interesting Vorgaenge through SetVorgaenge.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
 public interface IAttachmentsController : IContentController<AttachmentsControlViewModel>
 {
  IReadOnlyList<AttachmentViewModel> GetAddedAttachments();

  void AddAttachment(AttachmentViewModel viewModel);

  void ClearAttachments();

  void SetVorgaenge(IEnumerable<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge);
 }
}
