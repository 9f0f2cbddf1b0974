/*
 * An attached bool that hooks a static GotKeyboardFocus handler on a FrameworkElement, which calls
 * BringIntoView on that element. Other element types ignore the property.
 */
using System.Windows;

namespace CYLATRO.Framework.UI.WPF.Behaviors;

/// <summary>
/// When enabled, an element scrolls itself into view as soon as it gets the keyboard focus.
/// </summary>
public static class BringIntoViewWhenFocused
{
    public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
        "IsEnabled", typeof(bool), typeof(BringIntoViewWhenFocused), new PropertyMetadata(false, OnIsEnabledChanged));

    public static bool GetIsEnabled(DependencyObject element) => (bool)element.GetValue(IsEnabledProperty);

    public static void SetIsEnabled(DependencyObject element, bool value) => element.SetValue(IsEnabledProperty, value);

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement element)
        {
            return;
        }

        // Removing before adding keeps a single handler; removing one that was never added does
        // nothing.
        element.GotKeyboardFocus -= OnGotKeyboardFocus;
        if ((bool)e.NewValue)
        {
            element.GotKeyboardFocus += OnGotKeyboardFocus;
        }
    }

    /// <summary>
    /// GotKeyboardFocus bubbles, so focus on a child also ends here; sender is the element that
    /// carries the handler.
    /// </summary>
    private static void OnGotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
    {
        ((FrameworkElement)sender).BringIntoView();
    }
}
