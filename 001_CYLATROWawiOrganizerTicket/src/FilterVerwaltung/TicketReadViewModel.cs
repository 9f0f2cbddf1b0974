/*
 * Wraps a TicketRead value, read or unread, in a view model with a localized display text. Any
 * other value throws ArgumentOutOfRangeException.
 */
using System;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
	internal static class TicketReadDisplayExtensions
	{
		internal static string GetDisplayText(this TicketRead value)
		{
			switch (value)
			{
				case TicketRead.Read:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_TicketGelesen_Gelesen;
				case TicketRead.Unread:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_TicketGelesen_Ungelesen;
				default:
					// Only Read and Unread have texts. Any other value, such as one cast from an
					// int, throws here.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
	public class TicketReadViewModel : WawiViewModelBase
	{
		internal TicketReadViewModel(TicketRead ticketRead)
		{
			Value = ticketRead;
		}

		public TicketRead Value { get; }

		/// <summary>
		/// Computed on every read from the fixed Value, so it needs no change notification.
		/// </summary>
		public string DisplayText => Value.GetDisplayText();
	}
}
