/*
 * Exception whose message lists each mail that could not be converted, one line per mail, with its
 * position, sender, subject and long receive date.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
    internal sealed class UnconvertableMailsDetectedException : Exception
    {
        internal UnconvertableMailsDetectedException(IList<UnconvertableEmail> unconvertableEmails)
            : base(InitializeFrom(unconvertableEmails))
        {


        }

        /// <summary>
        /// Static because it runs inside the base constructor call. With two mails the lines start
        /// "E-Mail 1/2" and "E-Mail 2/2"; an empty list gives an empty message.
        /// </summary>
        private static string InitializeFrom(IList<UnconvertableEmail> unconvertableEmails)
        {
            var count = unconvertableEmails.Count;
            var info = unconvertableEmails
                .Select((UnconvertableEmail x, int i) => $"E-Mail {i + 1}/{count}: Absender: {x.Absender} / Betreff: {x.Betreff} / Empfangsdatum: {x.Empfangsdatum.ToLongDateString()}");
            return string.Join(Environment.NewLine, info);
        }
    }
}
