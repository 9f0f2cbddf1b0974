/*
 * Reorders user filters in a grid by drag and drop and reports the new order through DropCommand.
 * While a grid is attached, DragOver decides whether a drop is offered and Drop moves the dragged
 * FilterViewModel rows inside the grid's items source. A drop is accepted only before or after a
 * row, and only when at least one dragged row is a FilterViewModel. After the moves, the whole
 * list is passed to DropCommand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Framework.UI.WPF.Behaviors.TableView;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    public class FilterQuickSelectionDragDropManager : GridControlDragDropManagerWithDataContextBase<IListViewModel>
    {
        /// <summary>
        /// Drop positions accepted in OnDragOver; any other target type, such as dropping onto a
        /// row, shows the marker but refuses the drop.
        /// </summary>
        private readonly List<DropTargetType> _permittedDropTargetTypes = new List<DropTargetType>
        {
            DropTargetType.InsertRowsBefore,
            DropTargetType.InsertRowsAfter
        };

        #region Commands

        /// <summary>
        /// Dependency property so the view can bind the command that receives the reordered list;
        /// it defaults to null.
        /// </summary>
        public static readonly DependencyProperty DropCommandProperty = DependencyProperty.Register(nameof(DropCommand),
            typeof(FilterDroppedCommand),
            typeof(FilterQuickSelectionDragDropManager),
            new PropertyMetadata(null));

        public FilterDroppedCommand DropCommand
        {
            get => (FilterDroppedCommand)GetValue(DropCommandProperty);
            set => SetValue(DropCommandProperty, value);
        }


        #endregion


        protected override void OnDataContextAttached(IListViewModel attachedContext)
        {
            // nothing to do here
        }

        protected override void OnDataContextDetached(IListViewModel detachedContext)
        {
            // nothing to do here
        }

        /// <summary>
        /// The handlers are added after the base registration and removed again in
        /// UnRegisterFromEvents, so they only react while a grid is attached.
        /// </summary>
        protected override void RegisterForEvents(GridControl control)
        {
            base.RegisterForEvents(control);

            DragOver += OnDragOver;
            Drop += OnDrop;
        }

        protected override void UnRegisterFromEvents(GridControl control)
        {
            base.UnRegisterFromEvents(control);

            DragOver -= OnDragOver;
            Drop -= OnDrop;
        }

        private void OnDrop(object sender, GridDropEventArgs e)
        {
            // Marked handled before any early return, so the grid does not apply its own drop on
            // top of the reorder done here.
            e.Handled = true;

            // Only an items source that implements IList<FilterViewModel> can be reordered;
            // otherwise the drop does nothing and DropCommand is not run.
            if (AssociatedGridControl.ItemsSource is not IList<FilterViewModel> accountDataSource)
            {
                return;
            }

            FilterViewModel removedItem = e.TargetRow as FilterViewModel;
            // The target index is looked up again before each move, so the dragged rows keep their
            // order on the chosen side of the target row.
            var insertAfter = e.DropTargetType == DropTargetType.InsertRowsAfter;
            var anchorItem = removedItem;
            var draggedItems = e.DraggedRows.OfType<FilterViewModel>().ToList();

            foreach (var draggedItem in draggedItems)
            {
                var currentIndex = accountDataSource.IndexOf(draggedItem);
                // Example, dropping A and B after D in [A, B, C, D]: A is at 0 and the anchor D
                // gives 3 + 1 = 4, lowered to 3 because removing A shifts the later rows; the move
                // gives [B, C, D, A], A becomes the anchor, and B then goes from 0 to 3, giving
                // [C, D, A, B].
                var insertIndex = accountDataSource.IndexOf(anchorItem) + (insertAfter ? 1 : 0);
                if (currentIndex < insertIndex)
                {
                    insertIndex--;
                }

                // Before a row the anchor stays the target, so each later item lands right before
                // it and after the earlier ones: dropping C and D before A in [A, B, C, D] gives
                // [C, D, A, B].
                if (insertAfter)
                {
                    anchorItem = draggedItem;
                }
                accountDataSource.Move(currentIndex, insertIndex);
            }

            // Receives the whole reordered list, not only the moved rows.
            DropCommand.Execute(accountDataSource);
        }

        private void OnDragOver(object sender, GridDragOverEventArgs e)
        {
            e.Handled = true;

            var draggedItems = e.DraggedRows.OfType<FilterViewModel>().ToList();
            // A drag that carries no FilterViewModel rows is refused without any drop marker.
            if (draggedItems.ToList().IsEmpty())
            {
                DenyDragInControl(e);

                return;
            }

            if (_permittedDropTargetTypes.Contains(e.DropTargetType))
            {
                AllowDropItems(e);

                return;
            }

            DenyDropOnDragOver(e);
        }

        private void AllowDropItems(GridDragOverEventArgs e)
        {
            // Gleiche Dragbare Zeilen --> Erlauben
            e.ShowDropMarker = true;
            e.AllowDrop = true;
            // The source view's drag feedback is set to None here and to ExecutionNotAllowed in
            // both refusing cases below.
            e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.None);
        }

        private void DenyDropOnDragOver(GridDragOverEventArgs e)
        {
            // Drag zwar gültig hier aber nicht wenn es auf Drop ankommt
            e.ShowDropMarker = true;
            e.AllowDrop = false;
            e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.ExecutionNotAllowed);
        }

        private void DenyDragInControl(GridDragOverEventArgs e)
        {
            e.ShowDropMarker = false;
            e.AllowDrop = false;
            e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.ExecutionNotAllowed);
        }
    }
}
