/*
 * Supplies no stream for any URI: GetStream returns null whatever URL it gets.
 */
using DevExpress.Office.Services;

using System.IO;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
	public class PreventUnknownSourceImageDisplayStreamProvider : IUriStreamProvider
	{
		internal PreventUnknownSourceImageDisplayStreamProvider()
		{
		}

		public Stream GetStream(string url)
		{
			return default;
		}
	}
}
