using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection.Extensions;

internal static class GridControlSelectionExtensions
{
    /// <summary>
    /// True while the grid's rows come from a server-mode source, where rows are loaded on demand
    /// and cannot be looked up by object.
    /// </summary>
    internal static bool IsServerMode(this GridControl gridControl)
    {
        return gridControl.DataController?.IsServerMode == true;
    }
}
