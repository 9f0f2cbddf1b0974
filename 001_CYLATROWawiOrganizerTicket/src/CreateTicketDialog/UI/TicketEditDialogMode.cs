/*
 * Tells whether the ticket dialog creates a new ticket or edits one.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI
{
    internal enum TicketEditDialogMode
    {
        Create,

        Edit
    }
}
