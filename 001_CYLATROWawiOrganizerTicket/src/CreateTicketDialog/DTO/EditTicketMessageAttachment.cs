/*
 * Describes one message attachment by its release status values, its file and its
 * NachrichtAnhangKey, all fixed at construction. The mapper builds these from stored container
 * data and copies both FreigabeStatus and IstFreigegeben as given.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketMessageAttachment
{
    public EditTicketMessageAttachment(
        FreigabeStatus freigabeStatus,
        EditTicketMessageAttachmentFile file,
        NachrichtAnhangKey attachmentKey,
        bool istFreigegeben)
    {
        FreigabeStatus = freigabeStatus;
        File = file;
        AttachmentKey = attachmentKey;
        IstFreigegeben = istFreigegeben;
    }

    public FreigabeStatus FreigabeStatus { get; }
    public EditTicketMessageAttachmentFile File { get; }
    public NachrichtAnhangKey AttachmentKey { get; }
    public bool IstFreigegeben { get; }
}
