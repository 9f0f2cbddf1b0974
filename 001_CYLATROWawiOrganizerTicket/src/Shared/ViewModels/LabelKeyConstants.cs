using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

/// <summary>The group keys with a fixed meaning.</summary>
public static class LabelKeyConstants
{
    /// <summary>The built-in group of tickets without a group (<see cref="LabelKey.Default"/>).</summary>
    public static LabelKey Default => LabelKey.Default;
}
