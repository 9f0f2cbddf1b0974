/*
 * Maps a ticket list property name to a localized message text. Only CustomerName is supported and
 * returns a resource text; any other name throws ArgumentException.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    internal static class TicketPropertyToDisplayNameMapper
    {
        public static string GetDisplayName(string propertyName)
        {
            if (propertyName == nameof(Core.Contracts.Ticketlist.TicketlisteEntity.CustomerName))
            {
                return Resources.Tickets_Zusammenfassen_Fehler_Messagebox_Message_KundeUnterscheidetSich;
            }

            // The property name is passed as the exception's parameter-name argument.
            throw new ArgumentException("Not supported", propertyName);
        }
    }
}
