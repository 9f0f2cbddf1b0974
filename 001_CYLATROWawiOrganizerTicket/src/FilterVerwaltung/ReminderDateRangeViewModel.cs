/*
 * Wraps a ReminderDateRange value in a view model that exposes a localized display text. The
 * extension method turns each enum member into its resource string and throws for any other value.
 */
using System;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
	internal static class ReminderDateRangeDisplayExtensions
	{
		/// <summary>
		/// The text is read from the resource class on every call, so it follows the current UI
		/// language.
		/// </summary>
		internal static string GetDisplayText(this ReminderDateRange value)
		{
			switch (value)
			{
				case ReminderDateRange.NoDate:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_Wiedervorlagedatum_Keines;
				case ReminderDateRange.Reached:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_Wiedervorlagedatum_Erreicht;
				case ReminderDateRange.NextWeek:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_Wiedervorlagedatum_7Tage;
				case ReminderDateRange.Next2Weeks:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_Wiedervorlagedatum_14Tage;
				case ReminderDateRange.NextMonth:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_Wiedervorlagedatum_30Tage;
				case ReminderDateRange.MoreThanAMonth:
					return CYLATRO_Wawi_Organizer_Ticket.BenutzerdefinierteFilter_Wiedervorlagedatum_MehrAls30Tage;
				default:
					// An unnamed numeric value, such as one cast from an int outside the enum,
					// ends up here.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

	}

	public class ReminderDateRangeViewModel : WawiViewModelBase
	{
		internal ReminderDateRangeViewModel(ReminderDateRange reminderDateRange)
		{
			Value = reminderDateRange;
		}

		/// <summary>
		/// The value is fixed at construction.
		/// </summary>
		public ReminderDateRange Value { get; }

		/// <summary>
		/// DisplayText is computed on each read and is not cached. Because Value never changes, the
		/// text needs no change notification.
		/// </summary>
		public string DisplayText => Value.GetDisplayText();
	}
}
