/*
 * Message type with no data; the recycle bin filter was activated.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer
{
    public class PaperbinFilterActivatedMessge
    {
        public PaperbinFilterActivatedMessge()
        {
        }
    }
}
