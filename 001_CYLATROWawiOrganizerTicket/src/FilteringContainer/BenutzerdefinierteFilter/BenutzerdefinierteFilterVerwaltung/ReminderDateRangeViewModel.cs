/*
 * Wraps a ReminderDateRange value for display. The view model keeps the value fixed and computes
 * DisplayText on every read, through an extension that maps each of the nine listed members to a
 * resource string. Any other value makes the switch throw ArgumentOutOfRangeException. A new
 * ReminderDateRange member therefore needs a matching arm here before it can be shown.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;
#nullable enable
public class ReminderDateRangeViewModel : WawiViewModelBase
{
    internal ReminderDateRangeViewModel(ReminderDateRange reminderDateRange)
    {
        Value = reminderDateRange;
    }

    public ReminderDateRange Value { get; }
    /// <summary>
    /// Computed on each access rather than stored, so it always reflects the current resource
    /// lookup.
    /// </summary>
    public string DisplayText => Value.GetDisplayText();
}

internal static class ReminderDateRangeDisplayExtensions
{
    internal static string GetDisplayText(this ReminderDateRange value)
    {
        // Example: NaechstenAchtStunden maps to the 8Stunden resource entry. An integer cast to
        // the enum that matches no listed member falls to the discard arm and throws.
        return value switch
        {
            ReminderDateRange.KeineMehr => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_Keines,
            ReminderDateRange.Erreicht => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_Erreicht,
            ReminderDateRange.NaechstenZweiStunden => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_2Stunden,
            ReminderDateRange.NaechstenAchtStunden => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_8Stunden,
            ReminderDateRange.NaechstenVierundzwanzigStunden => Resources
               .BenutzerdefinierteFilter_Wiedervorlagedatum_24Stunden,
            ReminderDateRange.NaechstesSiebenTage => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_7Tage,
            ReminderDateRange.NaechstesVierzehnTage => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_14Tage,
            ReminderDateRange.NaechstesDreissigTage => Resources.BenutzerdefinierteFilter_Wiedervorlagedatum_30Tage,
            ReminderDateRange.NaechstesMehrAlsDreissigTage => Resources
               .BenutzerdefinierteFilter_Wiedervorlagedatum_MehrAls30Tage,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
