/*
 * Scrolls an ItemsControl back to the top whenever its ItemsSource is replaced. While the behavior
 * is attached, it watches the ItemsSource property through a property descriptor, and on each
 * change it scrolls the enclosing ScrollViewer.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using CYLATRO.Framework.UI.WPF.Behaviors;

namespace CYLATRO.Wawi.Editors.Historie.View.Behaviors;

public class ScrollToTopOnItemsSourceChanged : BehaviorBase<ItemsControl>
{
    protected override void SubscribeForEvents(ItemsControl control)
    {
        base.SubscribeForEvents(control);

        // The handler is registered on AssociatedObject, so the removal below must use the same
        // object and handler, or the descriptor keeps the handler registered.
        DependencyPropertyDescriptor
            .FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl))
            .AddValueChanged(AssociatedObject, OnItemsSourceChanged);
    }

    protected override void UnsubscribeFromEvents(ItemsControl control)
    {
        base.UnsubscribeFromEvents(control);

        DependencyPropertyDescriptor
            .FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl))
            .RemoveValueChanged(AssociatedObject, OnItemsSourceChanged);
    }

    private void OnItemsSourceChanged(object sender, EventArgs e)
    {
        // Only a direct parent that is itself a ScrollViewer is scrolled; any other parent leaves
        // the scroll position unchanged.
        if ((sender as ItemsControl).GetParent() is ScrollViewer scrollViewer)
        {
            scrollViewer.ScrollToTop();
        }
    }
}
