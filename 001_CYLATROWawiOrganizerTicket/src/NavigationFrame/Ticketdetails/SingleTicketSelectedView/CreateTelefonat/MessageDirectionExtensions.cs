/*
 * Maps each MessageDirection value to its resource display text. Eingehend and Ausgehend are
 * supported; any other value throws ArgumentOutOfRangeException.
 */
using System;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

public static class MessageDirectionExtensions
{
    public static string GetDisplayName(this MessageDirection direction)
    {
        switch (direction)
        {
            case MessageDirection.Eingehend:
                return Properties.Resources.TelefonatAnlegen_Richtung_Eingehend;
            case MessageDirection.Ausgehend:
                return Properties.Resources.TelefonatAnlegen_Richtung_Ausgehend;
            default:
                throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
        }
    }
}
