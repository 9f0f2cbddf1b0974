/*
 * Marker message with no data; receivers react to its type alone.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    public class TicketCreatedFromRetoureMessage
    {
        public TicketCreatedFromRetoureMessage()
        {
        }
    }
}
