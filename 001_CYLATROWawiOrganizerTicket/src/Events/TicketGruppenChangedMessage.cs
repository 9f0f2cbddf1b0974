/*
 * Message with a single flag, RestoreSelection, fixed at construction for receivers to read.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal sealed class TicketGruppenChangedMessage
{
    public TicketGruppenChangedMessage(bool restoreSelection)
    {
        RestoreSelection = restoreSelection;
    }

    public bool RestoreSelection { get; }
}
