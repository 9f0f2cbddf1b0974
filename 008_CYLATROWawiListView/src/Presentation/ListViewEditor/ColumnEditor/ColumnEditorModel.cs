/*
 * Keeps a column set split into two ordered lists, the visible and the invisible columns of a
 * column chooser, and moves columns between them. LoadColumnSet must run first: it stores the
 * list, renumbers Sort and fills both lists from IsVisible. Each move edits the linked lists in
 * place, then SynchronizeListChanges writes IsVisible and Sort back onto the shared column objects
 * from list membership and position and raises both change events.
 */
#nullable enable
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm.Native;
using CYLATRO.Mvvm.Model;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class ColumnEditorModel : ModelBase
{
    /// <summary>
    /// Raised when a setter replaces a list and SetField reports a change, and again after every
    /// move, because moves edit the same LinkedList in place and no setter runs.
    /// </summary>
    internal event EventHandler? VisibleColumnsChanged;
    internal event EventHandler? InvisibleColumnsChanged;

    /// <summary>
    /// The list given to LoadColumnSet; both linked lists hold these same objects, so Sort and
    /// IsVisible edits land here. Chooser-hidden columns live only here.
    /// </summary>
    private List<ColumnViewModel> _currentListViewColumnSet;
    private LinkedList<ColumnViewModel> _invisibleColumns;
    private LinkedList<ColumnViewModel> _visibleColumns;
    private bool _currentColumnSetIsChanged;

    public LinkedList<ColumnViewModel> InvisibleColumns
    {
        get => _invisibleColumns;
        private set
        {
            if (SetField(ref _invisibleColumns, value))
            {
                RaiseInvisibleColumnsChanged();
            }
        }
    }

    public LinkedList<ColumnViewModel> VisibleColumns
    {
        get => _visibleColumns;
        private set
        {
            if (SetField(ref _visibleColumns, value))
            {
                RaiseVisibleColumnsChanged();
            }
        }
    }

    public ColumnEditorModel()
    {
        _visibleColumns = [];
        _invisibleColumns = [];
    }

    internal bool ColumnSetHasChanges()
    {
        return _currentColumnSetIsChanged;
    }

    /// <summary>
    /// Returns the loaded list itself, with Sort and IsVisible as the moves left them.
    /// </summary>
    internal List<ColumnViewModel> GetCurrentColumnSet()
    {
        return _currentListViewColumnSet;
    }

    internal void LoadColumnSet(List<ColumnViewModel> columns)
    {
        _currentListViewColumnSet = columns;
        // The flag is cleared after initialization, so the Sort renumbering done there does not
        // count as a change.
        InitializeColumnsSets();
        _currentColumnSetIsChanged = false;
    }

    private void InitializeColumnsSets()
    {
        // Renumbers every column, chooser-hidden ones included, from 0 by Sort and then
        // CustomColumnName: Sort 5 'B', 5 'A', 9 'C' become A=0, B=1, C=2, removing gaps and ties.
        var sortResetter = 0;
        _currentListViewColumnSet
            .OrderBy(col => col.Sort)
            .ThenBy(col => col.CustomColumnName)
            .ToList()
            .ForEach(col => col.Sort = sortResetter++);
        // Columns with ShowInColumnChooser false go into neither list, so later refreshes leave
        // their IsVisible and Sort alone.
        InvisibleColumns = new LinkedList<ColumnViewModel>(_currentListViewColumnSet
            .Where(col => col is { IsVisible: false, ShowInColumnChooser: true })
            .OrderBy(m => m.Sort));
        VisibleColumns = new LinkedList<ColumnViewModel>(_currentListViewColumnSet
            .Where(col => col is { IsVisible: true, ShowInColumnChooser: true })
            .OrderBy(m => m.Sort));
    }

    internal void MoveColumnsToInvisibleColumns(ColumnsMoveSet moveSet)
    {
        moveSet.ArgumentNotNull(nameof(moveSet));
        // A target not found in the invisible list gives a null node, and the columns are then
        // appended at the end.
        var targetNode = moveSet.Target != null ? InvisibleColumns.Find(moveSet.Target) : null;
        var columnViewModels = moveSet.MovingColumns.ToList();
        // Each column is inserted at the same spot, so with insert-after the columns are reversed
        // to keep the selection order; appending and insert-before keep it as they are.
        if (targetNode != null && !moveSet.InsertBefore)
        {
            // Example: target T, moving A then B after it; reversed to B, A, AddAfter gives T B,
            // then T A B.
            columnViewModels.Reverse();
        }
        foreach (var columnViewModel in columnViewModels)
        {
            // Checked before each column, so one column always stays visible; once only one is
            // visible, the rest, even columns only reordered within the invisible list, stay put.
            if (VisibleColumns.Count > 1)
            {
                // The target itself is skipped, since removing it would detach targetNode and the
                // following AddAfter or AddBefore would throw.
                if (targetNode == null || !columnViewModel.Equals(moveSet.Target))
                {
                    RemoveColumnFromBothLists(columnViewModel);
                    AddColumnToInvisibleColumns(targetNode, columnViewModel, moveSet.InsertBefore);
                }
            }
        }

        // Set even when nothing moved; the refresh still rewrites IsVisible and Sort for every
        // listed column.
        _currentColumnSetIsChanged = true;
        SynchronizeListChanges();
    }

    private void AddColumnToInvisibleColumns(LinkedListNode<ColumnViewModel>? targetNode,
        ColumnViewModel columnViewModel, bool insertBefore)
    {
        if (targetNode != null)
        {
            if (insertBefore)
            {
                InvisibleColumns.AddBefore(targetNode, columnViewModel);
            }
            else
            {
                InvisibleColumns.AddAfter(targetNode, columnViewModel);
            }
        }
        else
        {
            InvisibleColumns.AddLast(columnViewModel);
        }

        _currentColumnSetIsChanged = true;
    }

    private void SynchronizeListChanges()
    {
        RefreshVisibility();
        RefreshOrder();
        RaiseBothListsChanged();
    }

    internal void MoveColumnsToVisibleColumns(ColumnsMoveSet moveSet)
    {
        moveSet.ArgumentNotNull(nameof(moveSet));
        var targetNode = moveSet.Target != null ? VisibleColumns.Find(moveSet.Target) : null;
        var columnViewModels = moveSet.MovingColumns.ToList();
        if (targetNode != null && !moveSet.InsertBefore)
        {
            columnViewModels.Reverse();
        }

        foreach (var columnViewModel in columnViewModels)
        {
            // Skips the target for the same reason as the invisible direction: its node must stay
            // in the list.
            if (targetNode == null || !columnViewModel.Equals(moveSet.Target))
            {
                RemoveColumnFromBothLists(columnViewModel);
                AddColumnToVisibleColumns(targetNode, columnViewModel, moveSet.InsertBefore);
            }
        }

        _currentColumnSetIsChanged = true;
        SynchronizeListChanges();
    }

    private void AddColumnToVisibleColumns(LinkedListNode<ColumnViewModel>? targetNode,
        ColumnViewModel columnViewModel, bool insertBefore)
    {
        if (targetNode != null)
        {
            if (insertBefore)
            {
                VisibleColumns.AddBefore(targetNode, columnViewModel);
            }
            else
            {
                VisibleColumns.AddAfter(targetNode, columnViewModel);
            }
        }
        else
        {
            VisibleColumns.AddLast(columnViewModel);
        }

        _currentColumnSetIsChanged = true;
    }

    /// <summary>
    /// Removes the column from whichever list holds it, so a move can come from the other list or
    /// reorder within the same one.
    /// </summary>
    private void RemoveColumnFromBothLists(ColumnViewModel columnViewModel)
    {
        if (InvisibleColumns.Contains(columnViewModel))
        {
            InvisibleColumns.Remove(columnViewModel);
        }

        if (VisibleColumns.Contains(columnViewModel))
        {
            VisibleColumns.Remove(columnViewModel);
        }

        _currentColumnSetIsChanged = true;
    }

    internal void MoveAllColumnsToInvisibleColumns()
    {
        // First() throws on an empty visible list, which the command's CanExecute prevents; this
        // first column stays as the only visible one.
        var protectedKeyFieldColumn = VisibleColumns.First();
        InvisibleColumns.Clear();
        VisibleColumns.Clear();

        VisibleColumns.AddFirst(protectedKeyFieldColumn);

        // Refills the invisible list in the loaded list's order, not the previous display order.
        foreach (var column in _currentListViewColumnSet
                     .Where(column => column.ShowInColumnChooser)
                     .Except(protectedKeyFieldColumn.Yield()))
        {
            InvisibleColumns.AddLast(column);
        }

        _currentColumnSetIsChanged = true;
        SynchronizeListChanges();
    }

    internal void MoveAllColumnsToVisibleColumns()
    {
        InvisibleColumns.Clear();
        VisibleColumns.Clear();
        foreach (var column in _currentListViewColumnSet.Where(column => column.ShowInColumnChooser))
        {
            VisibleColumns.AddLast(column);
        }

        _currentColumnSetIsChanged = true;
        SynchronizeListChanges();
    }

    /// <summary>
    /// Numbers visible columns first, then invisible ones, as one sequence: visible A, B and
    /// invisible C get 0, 1, 2.
    /// </summary>
    private void RefreshOrder()
    {
        var sort = 0;
        foreach (var columnViewModel in VisibleColumns)
        {
            columnViewModel.Sort = sort++;
        }

        foreach (var columnViewModel in InvisibleColumns)
        {
            columnViewModel.Sort = sort++;
        }
    }

    /// <summary>
    /// Writes IsVisible from list membership; chooser-hidden columns are in neither list and keep
    /// their value.
    /// </summary>
    private void RefreshVisibility()
    {
        VisibleColumns.ToList().ForEach(col => col.IsVisible = true);
        InvisibleColumns.ToList().ForEach(col => col.IsVisible = false);
    }

    private void RaiseInvisibleColumnsChanged()
    {
        InvisibleColumnsChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseVisibleColumnsChanged()
    {
        VisibleColumnsChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseBothListsChanged()
    {
        RaiseInvisibleColumnsChanged();
        RaiseVisibleColumnsChanged();
    }
}
