/*
 * Four attached bools for a table view. Each is built with BehaviorSwitch and a delegate that asks
 * the static ITableViewSettingsBehaviorFactory for a fresh behaviour when the value turns true;
 * turning the value false removes the instance that was added.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.TableView
{
    /// <summary>
    /// Attached switches of a table view; each attaches the behaviour the factory creates while it is
    /// true.
    /// </summary>
    public static class TableViewSettings
    {
        /// <summary>
        /// One factory for the whole process, read at the moment a switch turns true.
        /// </summary>
        private static ITableViewSettingsBehaviorFactory _behaviorFactory;

        public static readonly DependencyProperty ActivateListExportProperty = Register("ActivateListExport", f => f.CreateActivateListExportBehavior());
        public static readonly DependencyProperty CopyRowToClipboardProperty = Register("CopyRowToClipboard", f => f.CreateCopyRowToClipboardBehavior());
        public static readonly DependencyProperty DoubleClickToEditProperty = Register("DoubleClickToEdit", f => f.CreateDoubleClickToEditBehavior());
        public static readonly DependencyProperty DeactivateGroupingMenuProperty = Register("DeactivateGroupingMenu", f => f.CreateDeactivateGroupingMenuBehavior());

        /// <summary>
        /// Call before any view sets a switch. A switch that is already true when the factory
        /// arrives stays without a behaviour until it is turned off and on again.
        /// </summary>
        public static void InitializeBehaviorFactory(ITableViewSettingsBehaviorFactory behaviorFactory)
        {
            _behaviorFactory = behaviorFactory;
        }

        private static DependencyProperty Register(string name, Func<ITableViewSettingsBehaviorFactory, Behavior> create)
        {
            // With TableViewSettings as owner type, these properties stay distinct from the
            // same-named ones on TreeListViewSettings, because WPF registers a property by name
            // and owner together.
            return BehaviorSwitch.Register(name, typeof(TableViewSettings), () => _behaviorFactory is null ? null : create(_behaviorFactory));
        }

        /// <summary>
        /// Get/Set pairs named after each registered name so that XAML can find the attached
        /// properties.
        /// </summary>
        public static bool GetActivateListExport(DependencyObject element) => (bool)element.GetValue(ActivateListExportProperty);
        public static void SetActivateListExport(DependencyObject element, bool value) => element.SetValue(ActivateListExportProperty, value);
        public static bool GetCopyRowToClipboard(DependencyObject element) => (bool)element.GetValue(CopyRowToClipboardProperty);
        public static void SetCopyRowToClipboard(DependencyObject element, bool value) => element.SetValue(CopyRowToClipboardProperty, value);
        public static bool GetDoubleClickToEdit(DependencyObject element) => (bool)element.GetValue(DoubleClickToEditProperty);
        public static void SetDoubleClickToEdit(DependencyObject element, bool value) => element.SetValue(DoubleClickToEditProperty, value);
        public static bool GetDeactivateGroupingMenu(DependencyObject element) => (bool)element.GetValue(DeactivateGroupingMenuProperty);
        public static void SetDeactivateGroupingMenu(DependencyObject element, bool value) => element.SetValue(DeactivateGroupingMenuProperty, value);
    }
}
