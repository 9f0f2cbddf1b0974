using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.GridControl
{
    /// <summary>
    /// Creates the grid behaviours the GridControlSettings switches attach (set by the list view module).
    /// </summary>
    public interface IGridControlSettingsBehaviorFactory
    {
        Behavior CreateGridTotalSummaryBehavior();
        Behavior CreateCellValueValidationBehavior();
        Behavior CreateDataRefreshingBehavior();
        Behavior CreateDateTimeDescendingSortDirectionBehavior();
        Behavior CreateEditCellInterceptionBehavior();
        Behavior CreateShowLoadingIndicatorOnBusyBehavior();
        Behavior CreateColumnGenerationBehavior();
        Behavior CreateSelectionBehavior();
        Behavior CreateGridCopyPasteBehavior();
    }
}
