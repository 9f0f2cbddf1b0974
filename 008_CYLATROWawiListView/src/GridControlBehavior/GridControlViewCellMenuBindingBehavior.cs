/*
 * When a grid row cell is right-clicked, this behavior stores that cell's display text on the
 * attached list view model's copy-cell command, so the command can copy it. The ShowGridMenu
 * handler is hooked both when events are registered and when a data context attaches. Detaching
 * the data context leaves the handler subscribed.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Presentation;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    /// <summary>
    /// Do not remove this class. It is used to handle the ViewCell menu i.e. the one shown when a cell is right clicked.
    /// </summary>
    internal sealed class GridControlViewCellMenuBindingBehavior : BehaviorWithDataContextBase<GridControl, ListViewModelBase>
    {
        protected override void RegisterForEvents(GridControl control)
        {
            if (control.View != null)
            {
                // Removing before adding means a repeated registration never subscribes the
                // handler twice.
                control.View.ShowGridMenu -= ViewOnShowGridMenu;
                control.View.ShowGridMenu += ViewOnShowGridMenu;
            }
        }

        protected override void UnregisterFromEvents(GridControl control)
        {
            if (control.View != null)
            {
                control.View.ShowGridMenu -= ViewOnShowGridMenu;
            }
        }

        protected override void OnDataContextAttached(ListViewModelBase attachedContext)
        {
            if (AssociatedObject != null && AssociatedObject.View != null)
            {
                // Same remove-then-add pattern, so registering events and attaching a data context
                // together still leave a single subscription.
                AssociatedObject.View.ShowGridMenu -= ViewOnShowGridMenu;
                AssociatedObject.View.ShowGridMenu += ViewOnShowGridMenu;
            }
        }

        protected override void OnDataContextDetached(ListViewModelBase detachedContext)
        {
        }

        /// <summary>
        /// The hard cast to GridColumn throws if the column is another ColumnBase type.
        /// </summary>
        private string GetCellDisplayText(int rowHandle, ColumnBase column)
        {
            // ReSharper disable once PossibleInvalidOperationException
            return Convert.ToString(AssociatedObject.GetCellDisplayText(rowHandle, (GridColumn) column));
        }

        private void ViewOnShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Only row-cell menus carry a GridCellMenuInfo; other menu types become null so the
            // check below ignores them.
            var cellMenuInfo = e.MenuType == GridMenuType.RowCell ? (GridCellMenuInfo) e.MenuInfo : null;


            if (cellMenuInfo?.Column != null && AssociatedDataContext != null)
            {

                AssociatedDataContext.BasicListViewCommands.CopyCellValueCommand.CurrentCellValueAsString =
                    GetCellDisplayText(cellMenuInfo.Row.RowHandle.Value, cellMenuInfo.Column);
            }
        }
    }
}
