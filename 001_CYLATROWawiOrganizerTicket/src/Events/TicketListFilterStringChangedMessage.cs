/*
 * Marker class with no members; its type alone carries the signal.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable

internal sealed class TicketListFilterStringChangedMessage
{
}
#nullable restore
