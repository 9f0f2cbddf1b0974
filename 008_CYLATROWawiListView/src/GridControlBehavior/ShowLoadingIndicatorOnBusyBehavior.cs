/*
 * Attaches to a grid whose data context is a ListViewModelBase and listens to the view model's
 * DataRefreshing and DataRefreshed events while that context is attached.
 */
using System;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Wawi.ListView.Presentation;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal sealed class ShowLoadingIndicatorOnBusyBehavior : BehaviorWithDataContextBase<GridControl,
    ListViewModelBase>
{
    protected override void OnDataContextAttached(ListViewModelBase attachedContext)
    {
        if (attachedContext != null)
        {
            // Removing before adding keeps the subscription single when the same context is
            // attached more than once.
            attachedContext.DataRefreshing -= HandleDataRefreshing;
            attachedContext.DataRefreshing += HandleDataRefreshing;

            attachedContext.DataRefreshed -= HandleDataRefreshed;
            attachedContext.DataRefreshed += HandleDataRefreshed;
        }
    }

    private void HandleDataRefreshing(object sender, EventArgs e)
    {
    }

    private void SwitchShowLoadingPanel(bool loadingPanelVisible)
    {
    }

    private void HandleDataRefreshed(object sender, EventArgs e)
    {
    }

    protected override void OnDataContextDetached(ListViewModelBase detachedContext)
    {
        // Unsubscribing on detach stops the old view model from keeping this behavior referenced
        // through its events.
        if (detachedContext != null)
        {
            detachedContext.DataRefreshing -= HandleDataRefreshing;
            detachedContext.DataRefreshed -= HandleDataRefreshed;
        }
    }
}
