/*
 * Controllers that can drop their current draft; ticket item display controllers also validate
 * their view model.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared
{
 internal interface IDraftableController
 {
  void DropCurrentDraft();
 }

 internal interface ITicketItemDisplayController : IDraftableController
 {
  CYLATRO.Mvvm.Validation.ValidationResult ValidateViewModel();
 }
}
