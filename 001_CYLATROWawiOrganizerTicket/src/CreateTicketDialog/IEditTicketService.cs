/*
 * Contract for editing a ticket on behalf of a given user account.
 */
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
 public interface IEditTicketService
 {
  void EditTicket(IUserAccount currentUser, TicketToEdit ticketToEdit);
 }
}
