/*
 * Implements the DevExpress IUriStreamProvider by returning null for every URL, so no stream is
 * supplied for any requested address.
 */
using DevExpress.Office.Services;
using System.IO;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public class PreventUnknownSourceImageDisplayStreamProvider : IUriStreamProvider
    {
        internal PreventUnknownSourceImageDisplayStreamProvider()
        {
        }

        public Stream GetStream(string url)
        {
            return null;
        }
    }
}
