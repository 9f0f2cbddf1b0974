/*
 * Wraps the StatusKey assigned to a ticket in the edit model.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketStatusModel
{
    public EditTicketStatusModel(StatusKey key)
    {
        Key = key;
    }

    public StatusKey Key { get; }
}
