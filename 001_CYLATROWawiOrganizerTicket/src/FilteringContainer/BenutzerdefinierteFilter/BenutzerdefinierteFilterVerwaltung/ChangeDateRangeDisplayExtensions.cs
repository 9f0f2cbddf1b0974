/*
 * Maps a ChangeDateDirection to its localized label from the resources. Changed and NotChanged
 * each have a label; any other value, such as an undefined number cast to the enum, throws
 * ArgumentOutOfRangeException.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

internal static class ChangeDateRangeDisplayExtensions
{
    internal static string GetDisplayText(this ChangeDateDirection value)
    {
        return value switch
        {
            ChangeDateDirection.Changed => Resources.FilterVerwaltung_Aenderungsdatum_Geaendert,
            ChangeDateDirection.NotChanged => Resources.FilterVerwaltung_Aenderungsdatum_NichtGeaendert,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
