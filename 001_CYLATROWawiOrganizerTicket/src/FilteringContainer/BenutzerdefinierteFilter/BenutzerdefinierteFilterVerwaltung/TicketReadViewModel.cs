/*
 * Wraps a TicketRead value for display. DisplayText looks up the resource string for Read or
 * Unread on each access. Any other value throws ArgumentOutOfRangeException.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;
#nullable enable
public class TicketReadViewModel : WawiViewModelBase
{
    internal TicketReadViewModel(TicketRead ticketRead)
    {
        Value = ticketRead;
    }

    public TicketRead Value { get; }
    public string DisplayText => Value.GetDisplayText();
}

internal static class TicketReadDisplayExtensions
{
    internal static string GetDisplayText(this TicketRead value)
    {
        // Only Read and Unread are mapped. A value cast from an unmapped integer reaches the
        // discard arm and throws.
        return value switch
        {
            TicketRead.Read => Resources.BenutzerdefinierteFilter_TicketGelesen_Gelesen,
            TicketRead.Unread => Resources.BenutzerdefinierteFilter_TicketGelesen_Ungelesen,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
