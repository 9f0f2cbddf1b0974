/*
 * Keeps a DevExpress grid focused on its first row whenever the attached list view model raises
 * DataSourceChanged or DataRefreshed. Both events lead to one helper, which hands the move to
 * ExecuteAction.OnUIThread instead of touching the grid's view directly. Handlers are hooked when
 * a data context attaches and removed when it detaches, so a replaced model no longer moves the
 * grid.
 */
using System;
using DevExpress.Xpf.Grid;
using CYLATRO.Mvvm;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.ListView.Presentation;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    internal sealed class AutoSelectFirstRowBehavior : BehaviorWithDataContextBase<GridControl, ListViewModelBase>
    {
        protected override void OnDataContextAttached(ListViewModelBase attachedContext)
        {
            if (attachedContext != null)
            {
                // Removing before adding means a repeated attach of the same context still leaves
                // one handler, not two that each move the focus.
                attachedContext.DataSourceChanged -= DataSourceChanged;
                attachedContext.DataSourceChanged += DataSourceChanged;

                attachedContext.DataRefreshed -= DataRefreshed;
                attachedContext.DataRefreshed += DataRefreshed;
            }
        }

        private void DataRefreshed(object sender, EventArgs e)
        {
            SelectFirstRow();
        }

        private void DataSourceChanged(object sender, DataSourceChangedEventArgs e)
        {
            SelectFirstRow();
        }

        private void SelectFirstRow()
        {
            ExecuteAction.OnUIThread(MoveToFirstRow);
        }

        protected override void OnDataContextDetached(ListViewModelBase detachedContext)
        {
            if (detachedContext != null)
            {
                detachedContext.DataSourceChanged -= DataSourceChanged;
                detachedContext.DataRefreshed -= DataRefreshed;
            }
        }

        private void MoveToFirstRow()
        {
            AssociatedObject.View.MoveFirstRow();
        }
    }
}
