/*
 * Immutable history entry of a note: author, creation time, key and whether files are attached.
 * The text and files come separately through TicketdetailsNotizMitInhalt, which wraps this entry.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A note of a ticket's history; its text is loaded on demand.</summary>
    public sealed class TicketdetailsNotiz
    {
        public TicketdetailsNotiz(ErstellerDataForUi ersteller, DateTime erstelldatum, bool hatAnhaenge, NotizKey key)
        {
            Ersteller = ersteller;
            Erstelldatum = erstelldatum;
            HatAnhaenge = hatAnhaenge;
            Key = key;
        }

        public ErstellerDataForUi Ersteller { get; }

        public DateTime Erstelldatum { get; }

        public bool HatAnhaenge { get; }

        public NotizKey Key { get; }
    }
}
