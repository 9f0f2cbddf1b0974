using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;

namespace CYLATRO.Wawi.ListView;

internal static class GridLayoutExtensions
{
    /// <summary>
    /// A layout is usable when it exists and holds at least one column.
    /// </summary>
    internal static bool IsValid(this GridLayout layout)
    {
        return layout?.Columns != null && layout.Columns.Count > 0;
    }
}
