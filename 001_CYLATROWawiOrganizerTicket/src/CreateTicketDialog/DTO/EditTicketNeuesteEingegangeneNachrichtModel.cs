/*
 * Describes a ticket's newest incoming message by its key, the sender's response channel and two
 * flags, all fixed at construction. The new-ticket factories build it with an empty response
 * address and both flags true. For existing tickets the whole model can be absent.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketNeuesteEingegangeneNachrichtModel
{
    public EditTicketNeuesteEingegangeneNachrichtModel(EditTicketAntwortkanalModel absenderAntwortkanal,
        TicketItemKey key, bool isFromTrustedAbsender, bool eingebetteteBilderAnzeigen)
    {
        AbsenderAntwortkanal = absenderAntwortkanal;
        Key = key;
        IsFromTrustedAbsender = isFromTrustedAbsender;
        EingebetteteBilderAnzeigen = eingebetteteBilderAnzeigen;
    }

    public EditTicketAntwortkanalModel? AbsenderAntwortkanal { get; }
    public TicketItemKey Key { get; }

    public bool IsFromTrustedAbsender { get; }

    public bool EingebetteteBilderAnzeigen { get; }
}
