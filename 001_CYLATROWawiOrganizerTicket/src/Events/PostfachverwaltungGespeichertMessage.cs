/*
 * Empty message class; its type alone is the signal, with no payload.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal class PostfachverwaltungGespeichertMessage
{
    public PostfachverwaltungGespeichertMessage()
    {
    }
}
