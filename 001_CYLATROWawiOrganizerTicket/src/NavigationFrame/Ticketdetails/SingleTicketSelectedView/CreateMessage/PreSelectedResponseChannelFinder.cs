/*
 * Chooses which of a fixed list of response channels to preselect for a reply. It does this by
 * matching each channel's receiver against the addresses of the ticket's newest incoming message.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    internal sealed class PreSelectedResponseChannelFinder
    {
        private readonly IList<ResponseChannelViewModel> _allResponseChannels;

        internal PreSelectedResponseChannelFinder(IList<ResponseChannelViewModel> allResponseChannels)
        {
            _allResponseChannels = allResponseChannels;
        }

        /// <summary>
        /// Reply-to addresses take precedence: the first one is used if any exist, otherwise the
        /// sender address. Matching is exact string equality, and null is returned when no channel
        /// matches. For example, with reply-to [a, b], the first channel whose Receiver is a wins,
        /// and b is never tried.
        /// </summary>
        internal ResponseChannelViewModel GetMostProbableResponseChannelFrom(CreateMessageModel currentSelectedTicket)
        {
            var antwortAnAdressenDerNeuestenEingehendenNachricht = currentSelectedTicket.AntwortAnAdressenDerNeuestenEingehendenNachricht;
            var absenderAdresseDerNeuestenEingehendenNachricht = currentSelectedTicket.AbsenderAdresseDerNeuestenEingehendenNachricht;

            if (!antwortAnAdressenDerNeuestenEingehendenNachricht.Any())
            {
                return _allResponseChannels.FirstOrDefault(x => x.Receiver == absenderAdresseDerNeuestenEingehendenNachricht);
            }

            return _allResponseChannels.FirstOrDefault(x => x.Receiver == antwortAnAdressenDerNeuestenEingehendenNachricht.First());
        }
    }
}
