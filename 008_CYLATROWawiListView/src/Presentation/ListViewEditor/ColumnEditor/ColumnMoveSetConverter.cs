/*
 * Turns three bound values, a selection of columns, a single column and a target column, into a
 * ColumnsMoveSet for the move commands; conversion runs one way only.
 */
#nullable enable
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using DevExpress.Mvvm.Native;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

public sealed class ColumnMoveSetConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type? targetType, object? parameter, CultureInfo? culture)
    {
        var movingColumns = values[0] as IEnumerable<ColumnViewModel>;
        var movingColumn = values[1] as ColumnViewModel;
        // The selection wins when it has items; otherwise the single column becomes a one-item
        // list, or the list is empty, which the commands' CanExecute rejects.
        var movingColumnSet = movingColumns.IsNullOrEmpty() ? movingColumn != null ? movingColumn.Yield().ToList() : Enumerable.Empty<ColumnViewModel>().ToList() : movingColumns!.ToList();
        var targetColumn = values[2] as ColumnViewModel;
        // InsertBefore is always false here, so moves with a target land after it.
        return new ColumnsMoveSet(movingColumnSet, targetColumn, false);
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo? culture)
    {
        throw new NotSupportedException();
    }
}
