/*
 * Puts a TextBox into edit mode on double-click and takes it out when keyboard focus moves
 * elsewhere, exposing the state through the bindable IsEditModeEnabled property. Both handlers are
 * attached and detached together in the subscribe and unsubscribe overrides.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CYLATRO.Framework.UI.WPF.Behaviors;

namespace CYLATRO.Wawi.Editors.Historie.View.Behaviors;

internal class TextEditDoubleClickToEditBehaviour : BehaviorBase<TextBox>
{
    /// <summary>
    /// Registered without metadata, so the value starts as false.
    /// </summary>
    public static readonly DependencyProperty IsEditModeEnabledProperty = DependencyProperty.Register("IsEditModeEnabled", typeof(bool), typeof(TextEditDoubleClickToEditBehaviour));
        
    public bool IsEditModeEnabled
    {
        get => (bool)GetValue(IsEditModeEnabledProperty);
        set => SetValue(IsEditModeEnabledProperty, value);
    }

    protected override void SubscribeForEvents(TextBox control)
    {
        base.SubscribeForEvents(control);
        control.MouseDoubleClick += ControlOnMouseDoubleClick;
        control.LostKeyboardFocus += ControlOnLostFocus;
    }
        
    protected override void UnsubscribeFromEvents(TextBox control)
    {
        base.UnsubscribeFromEvents(control);
        control.MouseDoubleClick -= ControlOnMouseDoubleClick;
        control.LostKeyboardFocus -= ControlOnLostFocus;
    }

    private void ControlOnLostFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        // Edit mode ends only when focus has left the TextBox and its children and landed on
        // another element; if no element holds keyboard focus, edit mode stays on.
        if (!AssociatedObject.IsKeyboardFocusWithin && Keyboard.FocusedElement is not null)
        {
            IsEditModeEnabled = false;
        }
    }

    private void ControlOnMouseDoubleClick(object _, MouseButtonEventArgs mouseButtonEventArgs)
    {
        this.IsEditModeEnabled = true;
        // Placing the caret after the last character lets typing continue at the end of the
        // existing text.
        this.AssociatedObject.CaretIndex = this.AssociatedObject.Text.Length;
    }
}
