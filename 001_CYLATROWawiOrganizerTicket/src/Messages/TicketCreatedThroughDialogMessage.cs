/*
 * Marker message with no data; only its type carries meaning.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    public class TicketCreatedThroughDialogMessage
    {
        public TicketCreatedThroughDialogMessage()
        {
        }
    }
}
