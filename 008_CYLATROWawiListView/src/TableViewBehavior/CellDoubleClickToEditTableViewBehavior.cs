/*
 * Changes a TableView's EditorShowMode on each left mouse press. Cells with a boolean field open
 * their editor on mouse down, other cells use MouseUpFocused, and presses outside a cell restore
 * the mode the view had when the behavior first attached. The handler is added and removed
 * together with the base event subscription.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CYLATRO.Framework.UI.WPF.Behaviors;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.ListView.TableViewBehavior;

/// <summary>
/// Verwendet "Double Click to Edit" für normale Zellen, und "Single Click" wenn
/// es sich bei der Zelle um eine Checkbox-Zelle handelt.
/// </summary>
internal sealed class CellDoubleClickToEditTableViewBehavior
    : BehaviorBase<TableView>
{
    /// <summary>
    /// Only the exact field types bool and bool? count; every other field type takes the
    /// MouseUpFocused path.
    /// </summary>
    private static readonly Type[] BooleanTypes =
    [
        typeof(bool),
        typeof(bool?)
    ];

    private EditorShowMode _initialEditorShowMode;

    protected override void OnFirstHookUp(TableView target)
    {
        base.OnFirstHookUp(target);

        // Captured only on the first hook-up, so a later re-subscription cannot record a mode that
        // the handler itself has set.
        _initialEditorShowMode = target.EditorShowMode;
    }

    protected override void SubscribeForEvents(TableView control)
    {
        base.SubscribeForEvents(control);

        // The preview event tunnels before the bubbling mouse-down, so the mode is already
        // switched early in the click.
        control.PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
    }

    protected override void UnsubscribeFromEvents(TableView control)
    {
        base.UnsubscribeFromEvents(control);

        control.PreviewMouseLeftButtonDown -= HandlePreviewMouseLeftButtonDown;
    }

    private void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        var view = AssociatedObject;
        var hitInfo = AssociatedObject.CalcHitInfo(e.OriginalSource as DependencyObject);

        if (hitInfo.InRowCell)
        {
            if (BooleanTypes.Contains(hitInfo.Column.FieldType))
            {
                view.EditorShowMode = EditorShowMode.MouseDown;
                return;
            }

            view.EditorShowMode = EditorShowMode.MouseUpFocused;
            return;
        }

        // Example: a press on a column header after a cell click turns MouseUpFocused back into
        // the captured mode.
        view.EditorShowMode = _initialEditorShowMode;
    }
}
