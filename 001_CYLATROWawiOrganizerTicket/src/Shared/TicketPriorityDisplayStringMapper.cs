/*
 * Extension method that maps a TicketPriority to its localized display text from the resources:
 * Low, Normal and High each get their resource string, and any other value yields an empty string.
 */
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared;

public static class TicketPriorityDisplayStringMapper
{
    public static string GetDisplayString(this TicketPriority ticketPriority)
    {
        return ticketPriority switch
        {
            TicketPriority.Low => Resources.PrioSetzen_Niedrig,
            TicketPriority.Normal => Resources.PrioSetzen_Mittel,
            TicketPriority.High => Resources.PrioSetzen_Hoch,
            _ => string.Empty
        };
    }
}
