namespace CYLATRO.Wawi.ListView
{
    /// <summary>
    /// Define which annotation the pilot column uses
    /// </summary>
    internal enum ColumnAnnotationType
    {
        None = 0,

        HeaderName = 1,

        IsEditable = 2,
        SortDirection = 3,
        Grouping = 4,
        Visibility = 5,
        Permissions = 6,
        /// <summary>
        /// Values are sequential, not bit flags, so All cannot be combined from the others.
        /// </summary>
        All = 0xff,
    }
}
