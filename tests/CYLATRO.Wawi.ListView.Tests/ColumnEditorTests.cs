/*
 * Drives ColumnEditorModel over five columns A to E, of which A and B start shown and each Sort
 * equals its index. Moves between the shown and hidden lists are checked for the resulting order,
 * the Sort values written back to the columns, the change flag, and the rule that at least one
 * column stays shown.
 */
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J6: moving columns between the shown and hidden lists of the column editor.
/// </summary>
public class ColumnEditorTests
{
    private readonly Dictionary<string, ColumnViewModel> _columns;
    private readonly ColumnEditorModel _model = new();

    public ColumnEditorTests()
    {
        var formats = new ColumnDisplayFormatValueViewModelFactory().GetAvailableFormats();
        _columns = "ABCDE".Select((name, i) => new ColumnViewModel(name.ToString(), formats, false, true)
            {
                CustomColumnName = name.ToString(), IsVisible = i < 2, Sort = i
            })
            .ToDictionary(c => c.FieldName);
        _model.LoadColumnSet(_columns.Values.ToList());
    }

    private static string Names(IEnumerable<ColumnViewModel> columns) => string.Concat(columns.Select(c => c.FieldName));

    /// <summary>
    /// Moving D and E: without target they go to the end (ABDE); after A or before B they land
    /// between A and B (ADEB). D and E keep their relative order and C stays hidden.
    /// </summary>
    [Theory]
    [InlineData(null, false, "ABDE")]
    [InlineData("A", false, "ADEB")]
    [InlineData("B", true, "ADEB")]
    public void Moved_columns_keep_their_order_wherever_they_are_put(string target, bool insertBefore, string expectedVisible)
    {
        var moving = new List<ColumnViewModel> { _columns["D"], _columns["E"] };

        _model.MoveColumnsToVisibleColumns(new ColumnsMoveSet(moving, target is null ? null : _columns[target], insertBefore));

        Assert.Equal(expectedVisible, Names(_model.VisibleColumns));
        Assert.Equal("C", Names(_model.InvisibleColumns));
        // Sort values are renumbered so the shown columns come first, then the hidden ones.
        Assert.Equal(expectedVisible + "C", Names(_columns.Values.OrderBy(c => c.Sort)));
        Assert.True(_model.ColumnSetHasChanges());
    }

    [Fact]
    public void Hiding_every_column_keeps_one_column_shown()
    {
        // Hiding both shown columns still leaves one of them visible.
        _model.MoveColumnsToInvisibleColumns(new ColumnsMoveSet(new List<ColumnViewModel> { _columns["A"], _columns["B"] }, null, false));
        Assert.Single(_model.VisibleColumns);

        // Show all, then hide all, ends with A alone shown and B's IsVisible cleared as well.
        _model.MoveAllColumnsToVisibleColumns();
        _model.MoveAllColumnsToInvisibleColumns();
        Assert.Equal("A", Names(_model.VisibleColumns));
        Assert.Equal("BCDE", Names(_model.InvisibleColumns));
        Assert.False(_columns["B"].IsVisible);
    }
}
