/*
 * Turns a property name reported by MergeDifferenceCalculator into a localized message. Only the
 * Customer property is known, and any other name throws an ArgumentException carrying that name.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    internal static class TicketPropertyToDisplayNameMapper
    {
        public static string GetDisplayName(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Core.Domain.Ticket.Ticket.Customer):
                    return CYLATRO_Wawi_Organizer_Ticket.Tickets_Zusammenfassen_Fehler_Messagebox_Message_KundeUnterscheidetSich;
                default:
                    throw new ArgumentException(propertyName);
            }
        }
    }
}
