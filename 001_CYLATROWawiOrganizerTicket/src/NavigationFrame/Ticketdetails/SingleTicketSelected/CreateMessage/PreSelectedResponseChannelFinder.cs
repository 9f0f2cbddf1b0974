/*
 * Picks the response channel a reply should default to, from the reply-to and sender addresses of
 * the ticket's newest incoming message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal sealed class PreSelectedResponseChannelFinder
    {
        private readonly IList<ResponseChannelViewModel> _allResponseChannels;

        internal PreSelectedResponseChannelFinder(IList<ResponseChannelViewModel> allResponseChannels)
        {
            _allResponseChannels = allResponseChannels;
        }

        /// <summary>
        /// Returns null when no channel's Receiver matches exactly. The comparison is ordinal, so a
        /// difference in case means no match.
        /// </summary>
        internal ResponseChannelViewModel GetMostProbableResponseChannelFrom(CreateMessageModel currentSelectedTicket)
        {
            var offeneAntwortAdressenAnEmpfanger = currentSelectedTicket.AntwortAnAdressenDerNeuestenEingehendenNachricht;

            var offeneAntwortAdresseDerNeuestenEingehendenNachricht = currentSelectedTicket.AbsenderAdresseDerNeuestenEingehendenNachricht;

            // Wenn es keine Antwortadresse gibt, sondern nur den Absender:
            if (!offeneAntwortAdressenAnEmpfanger.Any())
            {
                return _allResponseChannels.FirstOrDefault(x => string.Equals(x.Receiver, offeneAntwortAdresseDerNeuestenEingehendenNachricht, StringComparison.Ordinal));
            }

            // Only the first reply-to address is tried. If it has no channel, the result is null,
            // and the sender address is not tried.
            return _allResponseChannels.FirstOrDefault(x => string.Equals(x.Receiver, offeneAntwortAdressenAnEmpfanger.First(), StringComparison.Ordinal));
        }
    }
}
