/*
 * Builds an exception whose message lists every unconvertable email on its own line, numbered
 * against the total, with sender, subject and long receive date; an empty list yields an empty
 * message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

internal sealed class UnconvertableMailsDetectedException : Exception
{
    internal UnconvertableMailsDetectedException(IList<UnconvertableEmail> unconvertableEmails) : base(InitializeFrom(unconvertableEmails))
    {
    }

    private static string InitializeFrom(IList<UnconvertableEmail> unconvertableEmails)
    {
        var count = unconvertableEmails.Count;
        // Numbering starts at 1, so the second of three mails begins with "E-Mail 2/3"; invariant
        // culture keeps both numbers independent of the user's culture.
        var stringCollection = unconvertableEmails.Select((x, i) => $"E-Mail {(i + 1).ToString(CultureInfo.InvariantCulture)}/{count.ToString(CultureInfo.InvariantCulture)}: Absender: {x.From} / Betreff: {x.Subject} / Empfangsdatum: {x.ReceiveDate.ToLongDateString()}");

        return string.Join(Environment.NewLine, stringCollection);
    }
}
