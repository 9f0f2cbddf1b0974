/*
 * Wraps the BenutzerKey of a ticket's agent; CreateOrEditTicketModel.AgentModel holds it.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketAgentModel
{
    public EditTicketAgentModel(BenutzerKey key)
    {
        Key = key;
    }

    public BenutzerKey Key { get; }
}
