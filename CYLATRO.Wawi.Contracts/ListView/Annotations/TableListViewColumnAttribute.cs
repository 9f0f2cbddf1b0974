namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Column defaults of a table list property: visibility, presence in the column chooser,
    /// position and width (NaN leaves the width to the grid).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class TableListViewColumnAttribute : Attribute
    {
        public TableListViewColumnAttribute(bool isVisible, bool showColumnInColumnChooser, int visibleIndex, double columnWidth = double.NaN)
        {
            IsVisible = isVisible;
            ShowColumnInColumnChooser = showColumnInColumnChooser;
            VisibleIndex = visibleIndex;
            ColumnWidth = columnWidth;
        }

        public bool IsVisible { get; }

        public bool ShowColumnInColumnChooser { get; }

        public int VisibleIndex { get; }

        public double ColumnWidth { get; }
    }
}
