/*
 * Picks the recipient to preselect for a reply. It uses the first reply-to address of the newest
 * incoming message if there is one, and the sender address otherwise. The match against Receiver
 * is ordinal, and the result is null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal sealed class PreSelectedResponseChannelFinder
    {
        private readonly IList<ResponseChannelViewModel> _allResponseChannels;

        internal PreSelectedResponseChannelFinder(IList<ResponseChannelViewModel> allResponseChannels)
        {
            this._allResponseChannels = allResponseChannels;
        }

        internal ResponseChannelViewModel GetMostProbableResponseChannelFrom(CreateMessageModel currentSelectedTicket)
        {
            List<string> antwortAdressenDerLetztenNachricht =
                currentSelectedTicket.AntwortAnAdressenDerNeuestenEingehendenNachricht;
            string absenderAdresseDerLetztenNachricht =
                currentSelectedTicket.AbsenderAdresseDerNeuestenEingehendenNachricht;

            // Only the first reply-to address is tried, and there is no fallback to the sender;
            // for example, with reply-to addresses [a, b] where only b is available, the result is
            // null.
            if (antwortAdressenDerLetztenNachricht.Any())
            {
                return this._allResponseChannels.FirstOrDefault(x =>
                    string.Equals(x.Receiver, antwortAdressenDerLetztenNachricht.First(),
                        System.StringComparison.Ordinal));
            }

            // A null sender address matches only a channel whose Receiver is also null, because
            // string.Equals treats two nulls as equal.
            return this._allResponseChannels.FirstOrDefault(x =>
                string.Equals(x.Receiver, absenderAdresseDerLetztenNachricht, System.StringComparison.Ordinal));
        }
    }
}
