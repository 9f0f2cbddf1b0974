/*
 * Immutable description of one stored list column that Newtonsoft.Json rebuilds through the
 * constructor marked JsonConstructor rather than through setters. Every property is get-only and
 * set once in that constructor, so changing a column means building a new instance. The shorter
 * constructor serves callers that have no display format and forwards everything to the full one
 * with DisplayFormat null.
 */
using Newtonsoft.Json;

namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout
{
    /// <summary>
    /// One column of a stored list layout. Width is NaN while the user has not resized the column;
    /// SortOrder holds the DevExpress ColumnSortOrder value (0 none, 1 ascending, 2 descending).
    /// </summary>
    public class GridLayoutColumn
    {
        public GridLayoutColumn(string header, bool visible, int visibleIndex, bool showInColumnChooser,
            int? unboundType, string unboundExpression, double width, int sortIndex, int sortOrder,
            string originalHeader, int? groupIndex)
            : this(header, visible, visibleIndex, showInColumnChooser, unboundType, unboundExpression, width,
                sortIndex, sortOrder, originalHeader, null, groupIndex)
        {
        }

        /// <summary>
        /// Newtonsoft.Json binds JSON values to these parameters by name, so renaming a parameter
        /// without its matching property would stop that value from being restored.
        /// </summary>
        [JsonConstructor]
        public GridLayoutColumn(string header, bool visible, int visibleIndex, bool showInColumnChooser,
            int? unboundType, string unboundExpression, double width, int sortIndex, int sortOrder,
            string originalHeader, string displayFormat, int? groupIndex)
        {
            Header = header;
            Visible = visible;
            VisibleIndex = visibleIndex;
            ShowInColumnChooser = showInColumnChooser;
            UnboundType = unboundType;
            UnboundExpression = unboundExpression;
            Width = width;
            SortIndex = sortIndex;
            SortOrder = sortOrder;
            OriginalHeader = originalHeader;
            DisplayFormat = displayFormat;
            GroupIndex = groupIndex;
        }

        public string Header { get; }
        public bool Visible { get; }
        public int VisibleIndex { get; }
        public bool ShowInColumnChooser { get; }
        public int? UnboundType { get; }
        public string UnboundExpression { get; }
        public double Width { get; }
        public int SortIndex { get; }
        public int SortOrder { get; }
        public string OriginalHeader { get; }
        public string DisplayFormat { get; }
        public int? GroupIndex { get; }
    }
}
