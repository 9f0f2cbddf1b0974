/*
 * Handles drag and drop within and between the visible and invisible column grids of the column
 * editor. While the user drags, HandleDragOver first forbids the drop and allows it again only
 * when the drop type, both grids and the dragged rows pass its checks. On drop, HandleDrop picks
 * one of two bound move commands and passes it a ColumnsMoveSet. The choice depends on whether
 * source and target are the same grid and on whether any dragged row is visible. It then reselects
 * a row in the target grid.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Framework.UI.WPF.Behaviors.TableView;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor
{
    internal sealed class ColumnEditorDragDropManager : GridControlDragDropManagerWithDataContextBase<IListViewModel>
    {
        /// <summary>
        /// HandleDrop calls Execute on both command properties directly, so both must be bound
        /// before a valid drop happens.
        /// </summary>
        internal static readonly DependencyProperty MoveColumnsToVisibleColumnsCommandProperty =
            DependencyProperty.Register(nameof(MoveColumnsToVisibleColumnsCommand),
                typeof(MoveColumnsToVisibleColumnsCommand),
                typeof(ColumnEditorDragDropManager), new PropertyMetadata(null));

        internal static readonly DependencyProperty MoveColumnsToInvisibleColumnsCommandProperty =
            DependencyProperty.Register(nameof(MoveColumnsToInvisibleColumnsCommand),
                typeof(MoveColumnsToInvisibleColumnsCommand),
                typeof(ColumnEditorDragDropManager), new PropertyMetadata(null));

        internal MoveColumnsToVisibleColumnsCommand MoveColumnsToVisibleColumnsCommand
        {
            get => (MoveColumnsToVisibleColumnsCommand)GetValue(MoveColumnsToVisibleColumnsCommandProperty);
            set => SetValue(MoveColumnsToVisibleColumnsCommandProperty, value);
        }

        internal MoveColumnsToInvisibleColumnsCommand MoveColumnsToInvisibleColumnsCommand
        {
            get => (MoveColumnsToInvisibleColumnsCommand)GetValue(MoveColumnsToInvisibleColumnsCommandProperty);
            set => SetValue(MoveColumnsToInvisibleColumnsCommandProperty, value);
        }

        protected override void RegisterForEvents(GridControl control)
        {
            base.RegisterForEvents(control);
            // Removing before adding leaves exactly one handler of each kind if this runs more
            // than once for the same manager.
            WeakEventManager<GridDragDropManager, GridDragOverEventArgs>.RemoveHandler(this, "DragOver", HandleDragOver);
            WeakEventManager<GridDragDropManager, GridDropEventArgs>.RemoveHandler(this, "Drop", HandleDrop);
            WeakEventManager<GridDragDropManager, GridDragOverEventArgs>.AddHandler(this, "DragOver", HandleDragOver);
            WeakEventManager<GridDragDropManager, GridDropEventArgs>.AddHandler(this, "Drop", HandleDrop);
        }

        protected override void UnRegisterFromEvents(GridControl control)
        {
            base.UnRegisterFromEvents(control);
            WeakEventManager<GridDragDropManager, GridDragOverEventArgs>.RemoveHandler(this, "DragOver", HandleDragOver);
            WeakEventManager<GridDragDropManager, GridDropEventArgs>.RemoveHandler(this, "Drop", HandleDrop);
        }

        private void HandleDrop(object? sender, GridDropEventArgs e)
        {
            // Drops into a tree node or a group are ignored and not marked handled.
            if (!DropAllowedForDropType(e.DropTargetType))
            {
                return;
            }

            var sourceControl = (GridControl)e.SourceControl;
            var targetControl = e.GridControl;
            // Rows that are not ColumnViewModel are skipped. The target row is removed from the
            // dragged set, so a row is never moved relative to itself. If it was the only dragged
            // row, nothing moves, but the event is still marked handled.
            var draggedRows = e.DraggedRows.OfType<ColumnViewModel>().ToList();
            var targetRow = e.TargetRow as ColumnViewModel;
            if (targetRow is not null &&
                draggedRows.Contains(targetRow))
            {
                draggedRows.Remove(targetRow);
            }

            if (sourceControl != null && targetControl != null && draggedRows.Any())
            {
                // Only InsertRowsAfter counts as dropping after the target; InsertRowsBefore
                // passes false.
                var dropToEnd = e.DropTargetType == DropTargetType.InsertRowsAfter;
                var columnsMoveSet = new ColumnsMoveSet(draggedRows, targetRow, dropToEnd);
                // Within one grid, the rows keep their side and are reordered there. Across grids,
                // they go to the other side. The side counts as visible if any dragged row is
                // visible, so a mixed set is treated as visible.
                if (IsMovingInside(targetControl, sourceControl))
                {
                    if (MovingFromVisibleRows(draggedRows))
                    {
                        MoveColumnsToVisibleColumnsCommand.Execute(columnsMoveSet);
                    }
                    else
                    {
                        MoveColumnsToInvisibleColumnsCommand.Execute(columnsMoveSet);
                    }
                }
                else
                {
                    if (MovingFromVisibleRows(draggedRows))
                    {
                        MoveColumnsToInvisibleColumnsCommand.Execute(columnsMoveSet);
                    }
                    else
                    {
                        MoveColumnsToVisibleColumnsCommand.Execute(columnsMoveSet);
                    }
                }
                // The target grid's selection is cleared. Then the row at the target handle plus
                // one is selected for a before drop, or the row at the target handle itself for an
                // after drop.
                targetControl.UnselectAll();

                switch (e.DropTargetType)
                {
                    case DropTargetType.InsertRowsBefore:
                        targetControl.SelectItem(e.TargetRowHandle + 1);
                        break;
                    case DropTargetType.InsertRowsAfter:
                        targetControl.SelectItem(e.TargetRowHandle);
                        break;
                }
            }

            e.Handled = true;
        }

        private static bool DropAllowedForDropType(DropTargetType dropTargetType)
        {
            return dropTargetType is not (DropTargetType.InsertRowsIntoNode or DropTargetType.InsertRowsIntoGroup);
        }

        private static bool MovingFromVisibleRows(List<ColumnViewModel> draggedRows)
        {
            return draggedRows.Any(row => row.IsVisible is true);
        }

        private static bool IsMovingInside(GridControl targetControl, GridControl sourceControl)
        {
            return targetControl.Equals(sourceControl);
        }

        private void HandleDragOver(object? sender, GridDragOverEventArgs e)
        {
            // The drop is forbidden first, so every early return below leaves it forbidden and
            // marked handled.
            ForbidColumnDrop(e);
            if (!DropAllowedForDropType(e.DropTargetType))
            {
                return;
            }

            var sourceControl = e.SourceControl as GridControl;
            var targetControl = e.GridControl;
            var draggedRows = e.DraggedRows?.OfType<ColumnViewModel>().ToList() ?? Enumerable.Empty<ColumnViewModel>().ToList();

            if (ViolateMinimalDragRequirements(e, sourceControl!, targetControl, draggedRows))
            {
                return;
            }

            // The drop is allowed when some dragged row is visible and the source grid holds more
            // than one item, or when at least one dragged row is not visible. For example,
            // dragging the only row of a one-item grid when that row is visible fails both tests,
            // so the drop stays forbidden.
            if ((draggedRows.Any(col => col.IsVisible is true) &&
                 ((IEnumerable<ColumnViewModel>)sourceControl!.ItemsSource).Count() > 1) ||
                !draggedRows.All(col => col.IsVisible is true))
            {
                AllowColumnDrop(e);
            }
        }

        private static bool ViolateMinimalDragRequirements(
            GridDragOverEventArgs gridDragOverEventArgs,
            GridControl sourceControl,
            GridControl targetControl,
            List<ColumnViewModel> draggedRows)
        {
            // A target row that is itself among the dragged rows makes the drag invalid, just as
            // HandleDrop removes it from the moved set.
            return sourceControl == null ||
                   targetControl == null ||
                   draggedRows.Count <= 0 ||
                   gridDragOverEventArgs.TargetRow != null && draggedRows.Contains<object>(gridDragOverEventArgs.TargetRow);
        }

        private static void AllowColumnDrop(GridDragOverEventArgs gridDragOverEventArgs)
        {
            gridDragOverEventArgs.ShowDragInfo = true;
            gridDragOverEventArgs.ShowDropMarker = true;
            gridDragOverEventArgs.AllowDrop = true;
            // This clears the Handled flag that ForbidColumnDrop set.
            gridDragOverEventArgs.Handled = false;
            gridDragOverEventArgs.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty,
                DragDropDestiny.Inside);
        }

        private static void ForbidColumnDrop(GridDragOverEventArgs gridDragOverEventArgs)
        {
            gridDragOverEventArgs.ShowDragInfo = true;
            gridDragOverEventArgs.ShowDropMarker = true;
            gridDragOverEventArgs.AllowDrop = false;
            gridDragOverEventArgs.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty,
                DragDropDestiny.None);
            gridDragOverEventArgs.Handled = true;
        }

        /// <summary>
        /// Attaching or detaching a list view model needs no work here.
        /// </summary>
        protected override void OnDataContextAttached(IListViewModel attachedContext)
        {
        }

        protected override void OnDataContextDetached(IListViewModel detachedContext)
        {
        }
    }
}
