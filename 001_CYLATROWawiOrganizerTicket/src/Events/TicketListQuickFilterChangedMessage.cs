/*
 * Empty message class; its type alone is the signal, with no payload.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Events;

public class TicketListQuickFilterChangedMessage
{
    public TicketListQuickFilterChangedMessage()
    {
    }
}
