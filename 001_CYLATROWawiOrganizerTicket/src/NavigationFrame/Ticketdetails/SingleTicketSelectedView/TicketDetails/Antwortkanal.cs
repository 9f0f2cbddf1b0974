/*
 * Immutable pair of an address and the OutputChannelType it is reached through.
 */
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
	internal class Antwortkanal
	{
		public Antwortkanal(string adresse, OutputChannelType typ)
		{
			Typ = typ;
			Adresse = adresse;
		}
		public OutputChannelType Typ { get; }
		public string Adresse { get; }
	}
}
