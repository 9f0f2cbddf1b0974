/*
 * Declares three operations on a ticket item identified by its key: showing its embedded images,
 * and adding either its domain or its address to a trusted list.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages
{
    using CYLATRO.Data.Contracts.Keys.Ticketsystem;

    internal interface IShowEmbeddedImagesController
    {
        void ShowEmbeddedImagesFor(TicketItemKey parameter);

        void AddDomainToTrustedList(TicketItemKey parameter);

        void AddAdressToTrustedList(TicketItemKey parameter);
    }
}
