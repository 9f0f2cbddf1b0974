/*
 * Empty class with no members; only its type carries meaning.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

internal class GruppensichtbarkeitenVerwaltungGespeichertMessage
{
}
