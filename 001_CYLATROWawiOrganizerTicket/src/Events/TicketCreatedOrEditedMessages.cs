/*
 * Holds three message types. Two carry no data and signal by type alone. The edit message wraps
 * one TicketChangeData, and because its constructor is internal it can be created only within this
 * assembly.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Events;

public class TicketCreatedFromRetoureMessage
{
    public TicketCreatedFromRetoureMessage()
    {
    }
}

public class TicketCreatedThroughDialogMessage
{
    public TicketCreatedThroughDialogMessage()
    {
    }
}

public sealed class TicketEditedThroughDialogMessage
{
    internal TicketEditedThroughDialogMessage(TicketChangeData ticketChangeSet)
    {
        TicketChangeSet = ticketChangeSet;
    }
    
    internal TicketChangeData TicketChangeSet { get; }
}
