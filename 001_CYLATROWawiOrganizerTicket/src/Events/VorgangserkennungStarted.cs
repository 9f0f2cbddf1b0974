/*
 * Marker class with no members; its type alone carries the signal.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Events;

public sealed class VorgangserkennungStarted
{
}
