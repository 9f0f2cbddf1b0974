/*
 * Message with a single flag that tells receivers whether to restore the selection after ticket
 * groups change.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
    internal sealed class TicketGruppenChangedMessage
    {
        public TicketGruppenChangedMessage(bool restoreSelection)
        {
            RestoreSelection = restoreSelection;
        }

        public bool RestoreSelection { get; }
    }
}
