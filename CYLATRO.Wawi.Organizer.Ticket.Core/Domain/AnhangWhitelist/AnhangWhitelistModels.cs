/*
 * The entries of the whitelist: an allowed file type and a trusted sender with its type, both with
 * setters only this assembly can use.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist
{
    public sealed class ErlaubterDateityp : IErlaubterDateityp
    {
        /// <summary>
        /// Leaves Dateityp as the empty string, which saving drops as an empty entry.
        /// </summary>
        public ErlaubterDateityp()
        {
        }

        public ErlaubterDateityp(string dateityp) => Dateityp = dateityp;

        public string Dateityp { get; internal set; } = string.Empty;
    }

    public sealed class VertrauenswuerdigerAbsender : IVertrauenswuerdigerAbsender
    {
        public VertrauenswuerdigerAbsender(AbsenderTyp typ, string absender)
        {
            Typ = typ;
            Absender = absender;
        }

        /// <summary>
        /// Stored as given; normalization happens in the aggregate, not here.
        /// </summary>
        public string Absender { get; internal set; }

        public AbsenderTyp Typ { get; internal set; }
    }
}
