/*
 * Carries one move request: the columns to move in selection order, an optional target column, and
 * whether to insert before or after it. A null target means append at the end; the list is stored
 * as given, not copied.
 */
#nullable enable
#pragma warning disable 1591

using System.Collections.Generic;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class ColumnsMoveSet
{
    private readonly List<ColumnViewModel> _movingColumns;
    private readonly ColumnViewModel? _target;
    private readonly bool _insertBefore;

    public ColumnsMoveSet(List<ColumnViewModel> movingColumns, ColumnViewModel? target, bool insertBefore)
    {
        _insertBefore = insertBefore;
        _movingColumns = movingColumns;
        _target = target;
    }

    public bool InsertBefore => _insertBefore;
    public List<ColumnViewModel> MovingColumns => _movingColumns;
    public ColumnViewModel? Target => _target;
}
