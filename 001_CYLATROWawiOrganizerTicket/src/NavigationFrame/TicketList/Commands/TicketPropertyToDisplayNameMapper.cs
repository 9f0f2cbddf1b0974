/*
 * Maps a property name to its display text. Only "CustomerName" is supported, and any other value,
 * including null, throws ArgumentException.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

internal static class TicketPropertyToDisplayNameMapper
{
    public static string GetDisplayName(string propertyName)
    {
        if (propertyName == "CustomerName")
        {
            return Resources.Tickets_Zusammenfassen_Fehler_Messagebox_Message_KundeUnterscheidetSich;
        }

        // The rejected name is passed as the exception's parameter name.
        throw new ArgumentException("Not supported", propertyName);
    }
}
