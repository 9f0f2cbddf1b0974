/*
 * Drag-and-drop manager for the filter quick-selection grid that allows drops only when rows are
 * inserted before or after another row. Every other drop target is refused. For each DragOver it
 * also sets the drag-drop destiny attached property on the source view, which gives visual
 * feedback for the allowed or prohibited state.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Style.AttachedProperties;
using CYLATRO.Wawi.Style.Behaviors.TableView;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    public class FilterQuickSelectionDragDropManager
        : GridControlDragDropManagerWithDataContextBase<IListViewModel>
    {
        protected override void OnDataContextAttached(IListViewModel attachedContext) { }

        protected override void OnDataContextDetached(IListViewModel detachedContext) { }

        protected override void RegisterForEvents(GridControl control)
        {
            base.RegisterForEvents(control);
            // The handler is added after base registration and removed after base unregistration,
            // which keeps it paired with the base event wiring.
            DragOver += OnDragOver;
        }

        protected override void UnRegisterFromEvents(GridControl control)
        {
            base.UnRegisterFromEvents(control);
            DragOver -= OnDragOver;
        }

        private void OnDragOver(object sender, GridDragOverEventArgs e)
        {
            // For example, a drop onto a row itself rather than between rows is not in the list
            // and is denied.
            if (_permittedDropTargetTypes.Contains(e.DropTargetType))
            {
                AllowDropItems(e);
            }
            else
            {
                // The drop marker stays visible even when the drop is refused, while the destiny
                // property reports the drop as prohibited.
                DenyDropOnDragOver(e);
            }
        }

        private void AllowDropItems(GridDragOverEventArgs e)
        {
            e.ShowDropMarker = true;
            e.AllowDrop = true;
            e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.Allowed);
        }

        private void DenyDropOnDragOver(GridDragOverEventArgs e)
        {
            e.ShowDropMarker = true;
            e.AllowDrop = false;
            e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.Prohibited);
        }

        /// <summary>
        /// Field initialisers run before any constructor body, so this list is filled before any
        /// event can be registered.
        /// </summary>
        private readonly List<DropTargetType> _permittedDropTargetTypes = new List<DropTargetType>(2)
        {
            DropTargetType.InsertRowsBefore,
            DropTargetType.InsertRowsAfter
        };
    }
}
