/*
 * Works out which ticket properties conflict when several tickets are to be merged into one.
 * GetDifferingProperties first rejects a selection whose entries all share one ticket key, then
 * asks KontaktDiffers whether the tickets point at more than one contact. If so, it reports
 * CustomerName as the conflict. KontaktDiffers counts distinct positive customer keys plus
 * distinct positive supplier keys. For example, customers 5, 5 and supplier 9 give 1 + 1 = 2, so
 * the contact differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

internal static class MergeDifferenceCalculator
{
    public static List<string> GetDifferingProperties(IReadOnlyCollection<TicketlisteEntity> tickets)
    {
        // An empty collection has zero distinct keys and passes this check. It then yields an
        // empty list.
        if (tickets.Select(x => x.TicketKey).Distinct().Count() == 1)
        {
            throw new NotSupportedException(message: Resources.TicketZusammenfuehren_Fehlermeldung_SelbeTickets);
        }

        var differingProperties = new List<string>();

        if (KontaktDiffers(tickets: tickets))
        {
            differingProperties.Add(item: nameof(TicketlisteEntity.CustomerName));
        }

        return differingProperties;
    }

    internal static bool KontaktDiffers(IReadOnlyCollection<TicketlisteEntity> tickets)
    {
        var customers = tickets
            .Where(x => x.CustomerKey.HasValue
                        && x.CustomerKey.Value > 0)
            .DistinctBy(keySelector: x => x.CustomerKey);
        var suppliers = tickets
            .Where(x => x.LieferantKey.HasValue
                        && x.LieferantKey.Value > 0)
            .DistinctBy(keySelector: x => x.LieferantKey);

        // Customer and supplier keys are counted in separate lists, so a customer 7 and a supplier
        // 7 count as two contacts. A single ticket with both keys also counts twice.
        return customers.Concat(second: suppliers).Count() > 1;
    }
}
