/*
 * Immutable group label made of its text and a HexadecimalColor.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
	internal class Gruppe
	{
		public Gruppe(string text, HexadecimalColor farbe)
		{
			Text = text;
			Farbe = farbe;
		}
		public string Text { get; }
		public HexadecimalColor Farbe { get; }
	}
}
