/*
 * Gives a rich text editor keyboard focus once it is both loaded and visible, and takes focus back
 * whenever focus leaves it for no element. Loading, document loading and visibility can finish in
 * any order, so each of those events retries the initial focus until one attempt succeeds. Content
 * display and writing back to the view model are handed to a MessageDisplayBehavior in edit mode.
 */
using DevExpress.Xpf.RichEdit;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using System;
using System.Windows;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.RichEditControl;

public class AutoFocusRichEditControlBehavior : Framework.UI.WPF.Behaviors.BehaviorWithDataContextBase<DevExpress.Xpf.RichEdit.RichEditControl, HtmlContentViewModelBase>
{
    private MessageDisplayBehavior _messageDisplayBehavior;

    /// <summary>
    /// True until the first successful focus. After that, the load and visibility events no longer
    /// move focus.
    /// </summary>
    private bool _awaitingFocusGain = true;

    protected override void SubscribeForEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
    {
        // Must exist before any data context is attached, since OnDataContextAttached forwards to
        // it. False selects edit mode, so the content is written back to the view model when the
        // editor loses focus.
        _messageDisplayBehavior = new MessageDisplayBehavior(control, false);

        base.SubscribeForEvents(control);

        AssociatedObject.IsVisibleChanged += AssociatedObjectOnIsVisibleChanged;
        AssociatedObject.DocumentLoaded += AssociatedObjectOnDocumentLoaded;
        AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        AssociatedObject.LostKeyboardFocus += RichEditControlOnLostKeyboardFocus;

        GainFocusIfAwaiting();
    }

    private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs e)
    {
        GainFocusIfAwaiting();
    }

    private void AssociatedObjectOnDocumentLoaded(object sender, EventArgs e)
    {
        GainFocusIfAwaiting();
    }

    private void AssociatedObjectOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        GainFocusIfAwaiting();
    }

    protected override void OnDataContextAttached(HtmlContentViewModelBase attachedContext)
    {
        _messageDisplayBehavior.AttachContext(attachedContext);
    }

    protected override void OnDataContextDetached(HtmlContentViewModelBase detachedContext)
    {
        _messageDisplayBehavior.DetachContext(detachedContext);
    }

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
    {
        _messageDisplayBehavior.UnsubscribeAll();

        base.UnsubscribeFromEvents(control);

        AssociatedObject.IsVisibleChanged -= AssociatedObjectOnIsVisibleChanged;
        AssociatedObject.DocumentLoaded -= AssociatedObjectOnDocumentLoaded;
        AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
        AssociatedObject.LostKeyboardFocus -= RichEditControlOnLostKeyboardFocus;
    }

    private void GainFocusIfAwaiting()
    {
        if (_awaitingFocusGain)
        {
            SetFocusIntoTextEditor();
        }
    }

    private void SetFocusIntoTextEditor()
    {
        // Focus is set only on a loaded, visible control. Otherwise the flag stays set and a later
        // event tries again.
        if (AssociatedObject.IsLoaded && AssociatedObject.IsVisible)
        {
            var isInitialFocus = _awaitingFocusGain;
            _awaitingFocusGain = false;

            FocusManager.SetFocusedElement(this, AssociatedObject);
            Keyboard.Focus(AssociatedObject);
            AssociatedObject.Focus();
            AssociatedObject.ShowCaret();
            // Only the first focus puts the caret at the document start; a reclaimed focus keeps it.
            if (isInitialFocus)
            {
                AssociatedObject.Document.CaretPosition = AssociatedObject.Document.Range.Start;
            }

            AssociatedObject.FocusKeyCodeTextBox();
        }
    }

    private void RichEditControlOnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        // Focus is reclaimed only when it went to no element; focus moved to another element is
        // left alone.
        if (Keyboard.FocusedElement == null)
        {
            SetFocusIntoTextEditor();
        }
    }
}
