/*
 * Kinds of recipient input editor; Unknown is the default zero value.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public enum EditorType
    {
        Unknown,
        Email,
        Telephone
    }
}
