using System;

namespace cylatroTools.Attributes
{
    /// <summary>
    /// Where a property is shown (screens, grids, reports, editors). Written from the entity
    /// annotations that name these values.
    /// </summary>
    [Flags]
    public enum VisibleAttributeModes : long
    {
        None = 0,
        Default = 1L << 0,
        Add = 1L << 1,
        AddMode = 1L << 2,
        Browse = 1L << 3,
        ConfigList = 1L << 4,
        Create = 1L << 5,
        Details = 1L << 6,
        Edit = 1L << 7,
        EditMode = 1L << 8,
        Grid = 1L << 9,
        InGridView = 1L << 10,
        InRowInspector = 1L << 11,
        Insert = 1L << 12,
        List = 1L << 13,
        MassChange = 1L << 14,
        NavigationGrid = 1L << 15,
        New = 1L << 16,
        Overview = 1L << 17,
        Report = 1L << 18,
        Required = 1L << 19,
        ResultList = 1L << 20,
        RowTooltip = 1L << 21,
        Search = 1L << 22,
        SearchFilter = 1L << 23,
        SearchGrid = 1L << 24,
        Searchable = 1L << 25,
        Select = 1L << 26,
        Update = 1L << 27,
        ADMIN_READ = 1L << 28,
        DESIGNER_READ = 1L << 29,
        PLUGIN_READ = 1L << 30,
        All = (1L << 31) - 1
    }
}
