namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Column defaults of a list property (the older annotation; TableListViewColumnAttribute is the
    /// newer one): visibility, presence in the column chooser, position and width.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ListViewColumnSettingsAttribute : Attribute
    {
        public ListViewColumnSettingsAttribute(bool visible, bool readable, int sortPosition, double width = double.NaN)
        {
            IsVisible = visible;
            ShowColumnInColumnChooser = readable;
            VisibleIndex = sortPosition;
            ColumnWidth = width;
        }

        public ListViewColumnSettingsAttribute(bool visible, bool sortable, int visibleIndex)
            : this(visible, sortable, visibleIndex, double.NaN)
        {
        }

        public ListViewColumnSettingsAttribute(bool visible, int rowIndex)
            : this(visible, true, rowIndex, double.NaN)
        {
        }

        public ListViewColumnSettingsAttribute(bool hideOnDeactivate)
            : this(true, true, 9999, double.NaN)
        {
            HideOnDeactivate = hideOnDeactivate;
        }

        public bool IsVisible { get; set; }

        public bool ShowColumnInColumnChooser { get; set; }

        public int VisibleIndex { get; set; }

        /// <summary>
        /// NaN leaves the width to the grid.
        /// </summary>
        public double ColumnWidth { get; set; }

        public bool HideOnDeactivate { get; set; }

        public bool VisualizeAsCheckbox { get; set; }

        public bool AllowGrouping { get; set; }
    }
}
