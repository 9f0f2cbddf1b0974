/*
 * Builds an exception whose message lists each unconvertable mail on its own line, giving sender,
 * subject and receive date.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatus
{
    internal sealed class UnconvertableMailsDetectedException : Exception
    {
        internal UnconvertableMailsDetectedException(IList<UnconvertableEmail> unconvertableEmails) : base(InitializeFrom(unconvertableEmails))
        {
        }

        private static string InitializeFrom(IList<UnconvertableEmail> unconvertableEmails)
        {
            var count = unconvertableEmails.Count;
            // The counter uses a 1-based index and invariant culture, so two mails give "E-Mail
            // 1/2: …" and "E-Mail 2/2: …"; the date uses the long date format of the current
            // culture.
            var unconvertableMails = unconvertableEmails.Select((x, i) => "E-Mail " + (i + 1).ToString(CultureInfo.InvariantCulture) + "/" + count.ToString(CultureInfo.InvariantCulture) + ": Absender: " + x.Absender + " / Betreff: " + x.Betreff + " / Empfangsdatum: " + x.Empfangsdatum.ToLongDateString());
            return string.Join(Environment.NewLine, unconvertableMails);
        }
    }
}
