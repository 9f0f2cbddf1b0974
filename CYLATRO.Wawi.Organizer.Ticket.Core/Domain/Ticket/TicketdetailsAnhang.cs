using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A file of a note or call as the history lists it.</summary>
    public sealed class TicketdetailsAnhang
    {
        public TicketdetailsAnhang(DateiKey dateiKey, string dateiname, string dateityp, string dateihash)
        {
            DateiKey = dateiKey;
            Dateiname = dateiname;
            Dateityp = dateityp;
            Dateihash = dateihash;
        }

        public DateiKey DateiKey { get; }

        /// <summary>File name without extension.</summary>
        public string Dateiname { get; }

        /// <summary>Extension with its dot.</summary>
        public string Dateityp { get; }

        public string Dateihash { get; }
    }
}
