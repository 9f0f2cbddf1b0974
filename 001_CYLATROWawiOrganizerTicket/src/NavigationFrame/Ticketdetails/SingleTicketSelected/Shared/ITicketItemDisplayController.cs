/*
 * Adds to the draft-dropping contract a step that validates the view model and returns the
 * validation result.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.Shared
{
    
    internal interface ITicketItemDisplayController : IDraftableController
    {
        ValidationResult ValidateViewModel();
    }
}
