/*
 * Entity carrying only a ticket key, mapped from the kTicket column.
 */
using System.ComponentModel.DataAnnotations.Schema;
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList;
internal class TicketIdEntity
{
	[Column("kTicket")]
	public int TicketKey { get; set; }
}
