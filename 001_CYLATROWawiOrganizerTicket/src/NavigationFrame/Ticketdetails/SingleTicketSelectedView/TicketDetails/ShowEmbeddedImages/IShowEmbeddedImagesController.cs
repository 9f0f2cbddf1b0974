/*
 * Actions on a ticket item's embedded images: show them, or add the item's domain or address to
 * the trusted list.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages
{
 internal interface IShowEmbeddedImagesController
 {
  void ShowEmbeddedImagesFor(TicketItemKey parameter);
  void AddDomainToTrustedList(TicketItemKey parameter);
  void AddAdressToTrustedList(TicketItemKey parameter);
 }
}
