/*
 * Holds a ticket group's key, display text and colour for the ticket details. All three are set
 * once in the constructor.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A group a ticket is in, as the details show it.</summary>
    public sealed class TicketdetailsLabel
    {
        public TicketdetailsLabel(LabelKey key, string displayText, string farbe)
        {
            Key = key;
            DisplayText = displayText;
            // The colour string is wrapped into a HexadecimalColor here, at construction.
            Farbe = new HexadecimalColor(farbe);
        }

        public LabelKey Key { get; }

        public string DisplayText { get; }

        public HexadecimalColor Farbe { get; }
    }
}
