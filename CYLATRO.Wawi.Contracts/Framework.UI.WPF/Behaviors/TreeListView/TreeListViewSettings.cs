/*
 * Six attached bools for a DevExpress tree list view, each tied through BehaviorSwitch to one
 * creation method of ITreeListViewSettingsBehaviorFactory. When a switch turns true, the static
 * factory is asked for a new behaviour, which is then added to the view's Interaction behaviours.
 * When it turns false, that same instance is removed. With no factory registered, a switch turned
 * true attaches nothing.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.TreeListView
{
    /// <summary>
    /// Attached switches of a tree list view; each attaches the behaviour the factory creates while it
    /// is true.
    /// </summary>
    public static class TreeListViewSettings
    {
        /// <summary>
        /// Shared by all tree list views and read only inside the creation delegates, so it may be
        /// set after the properties are registered.
        /// </summary>
        private static ITreeListViewSettingsBehaviorFactory _behaviorFactory;

        /// <summary>
        /// Every switch starts false; XAML or code must set it to true before a behaviour exists.
        /// </summary>
        public static readonly DependencyProperty AutoExpandSelectedNodeProperty = Register("AutoExpandSelectedNode", f => f.CreateTreeListViewAutoExpandSelectedNodeBehavior());
        public static readonly DependencyProperty AutoExpandNodeProperty = Register("AutoExpandNode", f => f.CreateTreeListViewAutoExpandNodeBehavior());
        /// <summary>
        /// Each property keeps its own behaviour instance, so several switches on one view can be
        /// active side by side.
        /// </summary>
        public static readonly DependencyProperty UseExpansionProperty = Register("UseExpansion", f => f.CreateTreeViewExpansionBehavior());
        /// <summary>
        /// These three share their names with TableViewSettings properties, but a separate owner
        /// and factory make them different properties with their own behaviours.
        /// </summary>
        public static readonly DependencyProperty CopyRowToClipboardProperty = Register("CopyRowToClipboard", f => f.CreateCopyRowToClipboardBehavior());
        public static readonly DependencyProperty ActivateListExportProperty = Register("ActivateListExport", f => f.CreateActivateListExportBehavior());
        public static readonly DependencyProperty DoubleClickToEditProperty = Register("DoubleClickToEdit", f => f.CreateDoubleClickToEditBehavior());

        /// <summary>
        /// Must run before a view turns a switch on. A switch turned on earlier stays empty until
        /// its value goes false and then true again.
        /// </summary>
        public static void InitializeBehaviorFactory(ITreeListViewSettingsBehaviorFactory behaviorFactory)
        {
            _behaviorFactory = behaviorFactory;
        }

        private static DependencyProperty Register(string name, Func<ITreeListViewSettingsBehaviorFactory, Behavior> create)
        {
            // The null check turns a missing factory into no behaviour, so no exception is thrown.
            return BehaviorSwitch.Register(name, typeof(TreeListViewSettings), () => _behaviorFactory is null ? null : create(_behaviorFactory));
        }

        /// <summary>
        /// The accessor names must match the registered names for XAML to resolve the attached
        /// properties.
        /// </summary>
        public static bool GetAutoExpandSelectedNode(DependencyObject element) => (bool)element.GetValue(AutoExpandSelectedNodeProperty);
        public static void SetAutoExpandSelectedNode(DependencyObject element, bool value) => element.SetValue(AutoExpandSelectedNodeProperty, value);
        public static bool GetAutoExpandNode(DependencyObject element) => (bool)element.GetValue(AutoExpandNodeProperty);
        public static void SetAutoExpandNode(DependencyObject element, bool value) => element.SetValue(AutoExpandNodeProperty, value);
        public static bool GetUseExpansion(DependencyObject element) => (bool)element.GetValue(UseExpansionProperty);
        public static void SetUseExpansion(DependencyObject element, bool value) => element.SetValue(UseExpansionProperty, value);
        public static bool GetCopyRowToClipboard(DependencyObject element) => (bool)element.GetValue(CopyRowToClipboardProperty);
        public static void SetCopyRowToClipboard(DependencyObject element, bool value) => element.SetValue(CopyRowToClipboardProperty, value);
        public static bool GetActivateListExport(DependencyObject element) => (bool)element.GetValue(ActivateListExportProperty);
        public static void SetActivateListExport(DependencyObject element, bool value) => element.SetValue(ActivateListExportProperty, value);
        public static bool GetDoubleClickToEdit(DependencyObject element) => (bool)element.GetValue(DoubleClickToEditProperty);
        public static void SetDoubleClickToEdit(DependencyObject element, bool value) => element.SetValue(DoubleClickToEditProperty, value);
    }
}
