/*
 * Declares nine attached bools for a DevExpress grid. Each one is registered through
 * BehaviorSwitch with a factory method taken from IGridControlSettingsBehaviorFactory. Setting a
 * switch to true asks the static factory for a new behaviour and adds it to the element's
 * Interaction behaviours; setting it to false removes that instance again. The factory is a single
 * static slot filled by InitializeBehaviorFactory and is read lazily inside the creation delegate,
 * so the properties can be registered during static initialization before any factory exists.
 */
using System.Windows;

namespace CYLATRO.Framework.UI.WPF.Behaviors.GridControl
{
    /// <summary>
    /// Attached switches of a grid; each attaches the behaviour the factory creates while it is true.
    /// </summary>
    public static class GridControlSettings
    {
        /// <summary>
        /// Read each time a switch turns true, not at registration; replacing the factory only
        /// affects behaviours created afterwards.
        /// </summary>
        private static IGridControlSettingsBehaviorFactory _behaviorFactory;

        /// <summary>
        /// Every switch starts false, so no behaviour is created until XAML or code sets it to
        /// true.
        /// </summary>
        public static readonly DependencyProperty UseTotalSummaryProperty = Register("UseTotalSummary", f => f.CreateGridTotalSummaryBehavior());
        public static readonly DependencyProperty UseCellValueValidationProperty = Register("UseCellValueValidation", f => f.CreateCellValueValidationBehavior());
        public static readonly DependencyProperty UseDataRefreshingProperty = Register("UseDataRefreshing", f => f.CreateDataRefreshingBehavior());
        public static readonly DependencyProperty UseDateTimeDescendingSortDirectionProperty = Register("UseDateTimeDescendingSortDirection", f => f.CreateDateTimeDescendingSortDirectionBehavior());
        public static readonly DependencyProperty UseEditCellInterceptionProperty = Register("UseEditCellInterception", f => f.CreateEditCellInterceptionBehavior());
        public static readonly DependencyProperty ShowLoadingIndicatorOnBusyProperty = Register("ShowLoadingIndicatorOnBusy", f => f.CreateShowLoadingIndicatorOnBusyBehavior());
        public static readonly DependencyProperty UseColumnGenerationProperty = Register("UseColumnGeneration", f => f.CreateColumnGenerationBehavior());
        /// <summary>
        /// Property names and factory method names do not match one to one:
        /// UseSelectionSynchronization calls CreateSelectionBehavior and UseCopyPaste calls
        /// CreateGridCopyPasteBehavior.
        /// </summary>
        public static readonly DependencyProperty UseSelectionSynchronizationProperty = Register("UseSelectionSynchronization", f => f.CreateSelectionBehavior());
        public static readonly DependencyProperty UseCopyPasteProperty = Register("UseCopyPaste", f => f.CreateGridCopyPasteBehavior());

        /// <summary>
        /// Must run before the first switch turns true. A switch set to true earlier attaches
        /// nothing and only tries again after it goes false and then back to true, because a change
        /// callback fires only on a real change.
        /// </summary>
        public static void InitializeBehaviorFactory(IGridControlSettingsBehaviorFactory behaviorFactory)
        {
            _behaviorFactory = behaviorFactory;
        }

        private static DependencyProperty Register(string name, Func<IGridControlSettingsBehaviorFactory, DevExpress.Mvvm.UI.Interactivity.Behavior> create)
        {
            // The wrapping lambda turns a missing factory into null, which BehaviorSwitch treats
            // as nothing to attach, so no exception is thrown.
            return BehaviorSwitch.Register(name, typeof(GridControlSettings), () => _behaviorFactory is null ? null : create(_behaviorFactory));
        }

        /// <summary>
        /// Get/Set pairs that XAML needs to recognise each attached property; the part after Get or
        /// Set must match the name passed to Register.
        /// </summary>
        public static bool GetUseTotalSummary(DependencyObject element) => (bool)element.GetValue(UseTotalSummaryProperty);
        public static void SetUseTotalSummary(DependencyObject element, bool value) => element.SetValue(UseTotalSummaryProperty, value);
        public static bool GetUseCellValueValidation(DependencyObject element) => (bool)element.GetValue(UseCellValueValidationProperty);
        public static void SetUseCellValueValidation(DependencyObject element, bool value) => element.SetValue(UseCellValueValidationProperty, value);
        public static bool GetUseDataRefreshing(DependencyObject element) => (bool)element.GetValue(UseDataRefreshingProperty);
        public static void SetUseDataRefreshing(DependencyObject element, bool value) => element.SetValue(UseDataRefreshingProperty, value);
        public static bool GetUseDateTimeDescendingSortDirection(DependencyObject element) => (bool)element.GetValue(UseDateTimeDescendingSortDirectionProperty);
        public static void SetUseDateTimeDescendingSortDirection(DependencyObject element, bool value) => element.SetValue(UseDateTimeDescendingSortDirectionProperty, value);
        public static bool GetUseEditCellInterception(DependencyObject element) => (bool)element.GetValue(UseEditCellInterceptionProperty);
        public static void SetUseEditCellInterception(DependencyObject element, bool value) => element.SetValue(UseEditCellInterceptionProperty, value);
        public static bool GetShowLoadingIndicatorOnBusy(DependencyObject element) => (bool)element.GetValue(ShowLoadingIndicatorOnBusyProperty);
        public static void SetShowLoadingIndicatorOnBusy(DependencyObject element, bool value) => element.SetValue(ShowLoadingIndicatorOnBusyProperty, value);
        public static bool GetUseColumnGeneration(DependencyObject element) => (bool)element.GetValue(UseColumnGenerationProperty);
        public static void SetUseColumnGeneration(DependencyObject element, bool value) => element.SetValue(UseColumnGenerationProperty, value);
        public static bool GetUseSelectionSynchronization(DependencyObject element) => (bool)element.GetValue(UseSelectionSynchronizationProperty);
        public static void SetUseSelectionSynchronization(DependencyObject element, bool value) => element.SetValue(UseSelectionSynchronizationProperty, value);
        public static bool GetUseCopyPaste(DependencyObject element) => (bool)element.GetValue(UseCopyPasteProperty);
        public static void SetUseCopyPaste(DependencyObject element, bool value) => element.SetValue(UseCopyPasteProperty, value);
    }
}
