/*
 * Builds the tooltip text and initials shown for a person currently reading a ticket.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using System;
	using System.Globalization;
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.Core;

	public class TicketReaderViewModel : WawiViewModelBase
	{
		internal TicketReaderViewModel(string personFullName, string personInitials, TimeSpan isReadingForTimespan)
		{
			this.PersonInitials = personInitials;
			// Rounds to whole minutes with banker's rounding, so 2.5 gives 2 and 3.5 gives 4. The
			// result is then formatted invariantly and passed with the full name into the resource
			// format string.
			var timespanText = Math.Round(isReadingForTimespan.TotalMinutes, 0, MidpointRounding.ToEven).ToString(CultureInfo.InvariantCulture.DateTimeFormat);
			this.IsReadingForTimespanDisplayText = string.Format(CYLATRO_Wawi_Organizer_Ticket.TicketBetrachter_Tooltip, personFullName, timespanText);
		}

		public string IsReadingForTimespanDisplayText { get; }

		public string PersonInitials { get; }
	}
}
