/*
 * Holds display data for one person reading a ticket: initials plus a tooltip text built once in
 * the constructor from the full name and elapsed minutes.
 */
using System;
using System.Globalization;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails
{
	public class TicketReaderViewModel : WawiViewModelBase
	{
		internal TicketReaderViewModel(string personFullName, string personInitials, TimeSpan isReadingForTimespan)
		{
			PersonInitials = personInitials;
			// Whole minutes with banker's rounding, so 2.5 gives "2" and 3.5 gives "4", formatted
			// with the invariant culture.
			var mins = Math.Round(isReadingForTimespan.TotalMinutes, 0, MidpointRounding.ToEven).ToString(DateTimeFormatInfo.InvariantInfo);
			// The name goes in as format argument 0 and the minutes as argument 1.
			IsReadingForTimespanDisplayText = string.Format(Resources.TicketBetrachter_Tooltip, personFullName, mins);
		}

		public string IsReadingForTimespanDisplayText { get; }

		public string PersonInitials { get; }
	}
}
