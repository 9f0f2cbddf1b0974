/*
 * Defines two attached boolean properties that markup can set on a DevExpress TableView to turn
 * list export and grouping-menu deactivation on or off. Each property's change callback attaches a
 * new behavior instance when the value becomes true and detaches that behavior type when it
 * becomes false. On any element other than a TableView the value is stored, but no behavior is
 * attached or detached.
 */
using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Style.Extensions;


namespace CYLATRO.Wawi.ListView.TableViewBehavior
{
    internal sealed class TableViewSettings
    {
        /// <summary>
        /// Both properties default to false, and the callback runs only when the effective value
        /// changes, so setting false on a fresh view does nothing.
        /// </summary>
        public static readonly DependencyProperty ActivateListExportProperty =
            DependencyProperty.RegisterAttached(
                "ActivateListExport",
                typeof(bool),
                typeof(TableViewSettings),
                new PropertyMetadata(false, OnActivateListExportValueChanged));
        public static readonly DependencyProperty DeactivateGroupingMenuProperty =
            DependencyProperty.RegisterAttached(
                "DeactivateGroupingMenu",
                typeof(bool),
                typeof(TableViewSettings),
                new PropertyMetadata(false, OnDeactivateGroupingMenuValueChanged));

        /// <summary>
        /// e is the element the property was set on, and i carries the old and new values; only
        /// NewValue is read.
        /// </summary>
        private static void OnActivateListExportValueChanged(
           DependencyObject e,
           DependencyPropertyChangedEventArgs i)
        {
            if (e is TableView tableView)
            {
                if ((bool)i.NewValue)
                {
                    tableView.AttachBehaviorToControl(new ActivateListExportBehavior());
                }
                else
                {
                    // The behavior is detached by its type, not by the instance that was attached
                    // above.
                    tableView.DetachBehaviorFromControl<TableView, ActivateListExportBehavior>();
                }
            }
        }
        public static void SetActivateListExport(DependencyObject element, bool value)
        {
            element.SetValue(ActivateListExportProperty, value);
        }

        public static bool GetActivateListExport(DependencyObject element)
        {
            return (bool)element.GetValue(ActivateListExportProperty);
        }

        public static void SetDeactivateGroupingMenu(DependencyObject element, bool value)
        {
            element.SetValue(DeactivateGroupingMenuProperty, value);
        }
        public static bool GetDeactivateGroupingMenu(DependencyObject element)
        {
            return (bool)element.GetValue(DeactivateGroupingMenuProperty);
        }

        private static void OnDeactivateGroupingMenuValueChanged(
            DependencyObject e,
            DependencyPropertyChangedEventArgs i)
        {
            if (e is TableView tableView)
            {
                if ((bool)i.NewValue)
                {
                    tableView.AttachBehaviorToControl(new DeactivateGroupingMenuBehavior());
                }
                else
                {
                    tableView.DetachBehaviorFromControl<TableView, DeactivateGroupingMenuBehavior>();
                }
            }
        }
    }
}
