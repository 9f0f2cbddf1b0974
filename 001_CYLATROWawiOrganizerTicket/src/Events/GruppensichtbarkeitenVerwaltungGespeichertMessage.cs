/*
 * Empty message class with only a parameterless constructor. It carries no data, so receivers
 * react to its type alone.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal class GruppensichtbarkeitenVerwaltungGespeichertMessage
{
    public GruppensichtbarkeitenVerwaltungGespeichertMessage()
    {
    }
}
