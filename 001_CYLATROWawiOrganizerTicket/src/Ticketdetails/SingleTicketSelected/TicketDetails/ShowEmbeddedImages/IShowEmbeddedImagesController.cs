/*
 * Contract for showing the embedded images of one ticket item and for adding that item's domain or
 * address to a trusted list.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages
{
    internal interface IShowEmbeddedImagesController
    {
        void ShowEmbeddedImagesFor(TicketItemKey parameter);

        void AddDomainToTrustedList(TicketItemKey parameter);

        void AddAdressToTrustedList(TicketItemKey parameter);
    }
}
