using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A ticket to mark as read, with the newest message, note and call the reader saw (null: all of them).</summary>
    public sealed record TicketToMarkSeen(TicketKey TicketKey, TicketItemKey NachrichtKey, NotizKey NotizKey, TelefonatKey TelefonatKey);
}
