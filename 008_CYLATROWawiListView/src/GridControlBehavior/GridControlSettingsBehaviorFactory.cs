/*
 * Hands out the grid behaviors used by the list view, one creation method per behavior, each
 * returned as the base Behavior type so callers depend only on the interface. Nothing is cached or
 * shared: every call constructs a fresh object with no arguments, so two grids asking for the same
 * kind of behavior each get their own instance.
 */
using DevExpress.Mvvm.UI.Interactivity;
using CYLATRO.Framework.UI.WPF.Behaviors.GridControl;
using CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal sealed class GridControlSettingsBehaviorFactory : IGridControlSettingsBehaviorFactory
{
    public Behavior CreateGridTotalSummaryBehavior()
    {
        return new GridControlTotalSummaryBehavior();
    }

    public Behavior CreateCellValueValidationBehavior()
    {
        return new CellValueValidationBehavior();
    }

    public Behavior CreateDataRefreshingBehavior()
    {
        return new DataRefreshingBehavior();
    }

    public Behavior CreateDateTimeDescendingSortDirectionBehavior()
    {
        return new DateTimeDescendingSortDirectionBehavior();
    }

    public Behavior CreateEditCellInterceptionBehavior()
    {
        return new EditCellInterceptionBehavior();
    }

    public Behavior CreateShowLoadingIndicatorOnBusyBehavior()
    {
        return new ShowLoadingIndicatorOnBusyBehavior();
    }

    public Behavior CreateColumnGenerationBehavior()
    {
        return new ListViewColumnGenerationBehavior();
    }

    public Behavior CreateSelectionBehavior()
    {
        return new GridControlSelectionBehavior();
    }

    public Behavior CreateGridCopyPasteBehavior()
    {
        return new GridControlCopyPasteBehavior();
    }
}
