/*
 * Sets a drop destiny on each ticket drag over the grid, stored in DragDropAction.DestinyProperty
 * on ViewInfo. Registration hooks the manager's StartDrag and DragOver events and the grid's
 * preview key events, and every handler ends in UpdateDragState, which reads the dragged rows and
 * the row under the pointer from the base class. Pressing or releasing Control mid-drag recomputes
 * the destiny at once, without moving the mouse. OnDrop and the data context hooks do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Style.AttachedProperties;
using CYLATRO.Wawi.Style.Behaviors.TableView;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    /// <summary>
    /// Der DragDropManager für das Ziehen von Tickets auf Gruppen
    /// </summary>
    public sealed class TicketlisteDragDropManager : GridControlDragDropManagerWithDataContextBase<IListViewModel>
    {
        #region OnFirstHookUp

        /// <inheritdoc />
        protected override void OnFirstHookUp(GridControl control)
        {
        }

        #endregion

        #region DataContext

        /// <inheritdoc />
        protected override void OnDataContextAttached(IListViewModel attachedContext)
        {
        }

        /// <inheritdoc />
        protected override void OnDataContextDetached(IListViewModel detachedContext)
        {
        }

        #endregion

        #region IDragDropManager

        /// <inheritdoc />
        protected override void RegisterForEvents(GridControl control)
        {
            // Base registration runs first; every handler added below has a matching removal in
            // UnRegisterFromEvents so the manager does not stay subscribed.
            base.RegisterForEvents(control);

            this.StartDrag += this.OnStartDrag;
            this.DragOver += this.OnDragOver;
            
            // With a null control the drag events are still hooked, but Control presses are then
            // only noticed on the next StartDrag or DragOver.
            if (control != null)
            {
                // Key down and key up share one handler so both pressing and releasing Control
                // refresh the destiny.
                control.PreviewKeyDown += GridKeyPressChanged;
                control.PreviewKeyUp += GridKeyPressChanged;
            }
        }

        /// <inheritdoc />
        protected override void UnRegisterFromEvents(GridControl control)
        {
            // Detaches exactly the handlers attached in RegisterForEvents, in the same order.
            base.UnRegisterFromEvents(control);

            this.StartDrag -= this.OnStartDrag;
            this.DragOver -= this.OnDragOver;

            if (control != null)
            {
                control.PreviewKeyDown -= GridKeyPressChanged;
                control.PreviewKeyUp -= GridKeyPressChanged;
            }
        }

        #endregion

        #region OnDrop

        /// <inheritdoc />
        protected override void OnDrop(DragDropManagerBase sourceManager, UIElement source, Point pt)
        {
        }

        #endregion

        #region DragDrop

        private void GridKeyPressChanged(object sender, KeyEventArgs keyEventArgs)
        {
            // Other keys are ignored; only Control changes the destiny.
            if (keyEventArgs.Key == Key.LeftCtrl || keyEventArgs.Key == Key.RightCtrl)
            {
                this.UpdateDragState();
            }
        }

        /// <summary>
        /// Delegate für das StartDrag-Event
        /// </summary>
        private void OnStartDrag(object sender, GridStartDragEventArgs e)
        {
            this.UpdateDragState();
        }

        /// <summary>
        /// Delegate für das DragOver-Event
        /// </summary>
        private void OnDragOver(object sender, GridDragOverEventArgs e)
        {
            this.UpdateDragState();
        }

        /// <summary>
        /// Bestimmt die anzuzeigende AttachedProperty der zu verschiebenden Zelle.
        /// </summary>
        private void UpdateDragState()
        {
            // Rows currently being dragged, as tracked by the base manager.
            var items = this.DraggingRows;

            // A null drop row fails the type check too, so hovering empty space, or a ticket row,
            // gives NoDrop; so does a null or empty selection.
            if (!(this.ViewInfo.DropTargetRow is CheckableGruppeViewModel) || items == null || items.Count == 0)
            {
                // Written on every update, so leaving a group row after a valid hover resets the
                // feedback.
                this.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.NoDrop);
            }
            else
            {
                // An allowed drop is written on every update, so a valid group re-enables it after
                // a forbidden row, and Control switches between replacing (move text) and keeping
                // (add text) the groups.
                this.ViewInfo.SetValue(DragDropAction.DestinyProperty,
                    TicketListDragDropModifiers.UserWantsToReplaceGruppen() ? DragDropDestiny.TicketObjects : DragDropDestiny.TicketGroups);
            }
        }

        #endregion
    }
}
