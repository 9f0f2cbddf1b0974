/*
 * Wraps the response address string of a ticket's newest incoming message.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketAntwortkanalModel
{
    public EditTicketAntwortkanalModel(string responseAddress)
    {
        ResponseAddress = responseAddress;
    }

    public string ResponseAddress { get; }
}
