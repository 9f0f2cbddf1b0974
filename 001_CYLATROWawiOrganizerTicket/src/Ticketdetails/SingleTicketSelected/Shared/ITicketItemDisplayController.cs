/*
 * Ticket item display controller that can drop its draft and validate its view model.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared
{
    internal interface ITicketItemDisplayController : IDraftableController
    {
        ValidationResult ValidateViewModel();
    }
}
