/*
 * Puts keyboard focus and the caret into a RichEditControl once it is both loaded and visible. It
 * also takes focus back when the control loses focus and nothing else receives it. The first
 * attempt is made on subscription and retried on Loaded, DocumentLoaded and IsVisibleChanged while
 * _awaitingFocusGain is still true. The first attempt that succeeds clears the flag, so later
 * events do nothing. Data context changes are passed on to a MessageDisplayBehavior created for
 * the same control.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl
{
    using System.Windows;
    using System.Windows.Input;

    using DevExpress.Xpf.RichEdit;

    using DevExpress.XtraRichEdit;

    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;

    using global::CYLATRO.Wawi.Style.Behaviors;

    public class AutoFocusRichEditControlBehavior
        : BehaviorWithDataContextBase<DevExpress.Xpf.RichEdit.RichEditControl, HtmlContentViewModelBase>
    {
        #region Fields

        private MessageDisplayBehavior _messageDisplayBehavior;

        /// <summary>
        /// Stays true until focus has actually been set once. After that, load and visibility
        /// events no longer move focus.
        /// </summary>
        private bool _awaitingFocusGain = true;

        #endregion

        #region Methods

        protected override void SubscribeForEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
        {
            // OnDataContextAttached and OnDataContextDetached use this field without a null check,
            // so it must exist before either runs.
            _messageDisplayBehavior = new MessageDisplayBehavior(control, false);

            base.SubscribeForEvents(control);

            this.AssociatedObject.IsVisibleChanged += this.AssociatedObjectOnIsVisibleChanged;
            this.AssociatedObject.DocumentLoaded += this.AssociatedObjectOnDocumentLoaded;
            this.AssociatedObject.Loaded += this.AssociatedObjectOnLoaded;
            this.AssociatedObject.LostKeyboardFocus += RichEditControlOnLostKeyboardFocus;

            // Covers a control that is already loaded and visible when the behavior attaches, for
            // which Loaded may already have fired.
            this.GainFocusIfAwaiting();
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs e)
        {
            this.GainFocusIfAwaiting();
        }

        private void AssociatedObjectOnDocumentLoaded(object sender, System.EventArgs e)
        {
            this.GainFocusIfAwaiting();
        }

        private void AssociatedObjectOnIsVisibleChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            this.GainFocusIfAwaiting();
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

            this.AssociatedObject.IsVisibleChanged -= this.AssociatedObjectOnIsVisibleChanged;
            this.AssociatedObject.DocumentLoaded -= this.AssociatedObjectOnDocumentLoaded;
            this.AssociatedObject.Loaded -= this.AssociatedObjectOnLoaded;
            this.AssociatedObject.LostKeyboardFocus -= RichEditControlOnLostKeyboardFocus;
        }

        private void GainFocusIfAwaiting()
        {
            if (_awaitingFocusGain)
            {
                this.SetFocusIntoTextEditor();
            }
        }

        private void SetFocusIntoTextEditor()
        {
            // Returns while the control is unloaded or hidden and leaves the flag set. A later
            // Loaded or IsVisibleChanged event then retries.
            if (this.AssociatedObject.IsLoaded == false || this.AssociatedObject.IsVisible == false)
            {
                return;
            }

            // The flag is read before it is cleared. Later calls, such as refocusing after lost
            // focus, leave the caret where the user left it.
            bool isInitialFocus = _awaitingFocusGain;
            _awaitingFocusGain = false;

            FocusManager.SetFocusedElement(this, this.AssociatedObject);
            Keyboard.Focus(this.AssociatedObject);
            this.AssociatedObject.Focus();
            this.AssociatedObject.ShowCaret();
            // On the initial focus only, places the caret at the document start so typing begins
            // at the top instead of wherever loading left it.
            if (isInitialFocus)
            {
                this.AssociatedObject.Document.CaretPosition = this.AssociatedObject.Document.Range.Start;
            }
            this.AssociatedObject.FocusKeyCodeTextBox();
        }

        private void RichEditControlOnLostKeyboardFocus(
            object sender,
            KeyboardFocusChangedEventArgs e)
        {
            // Refocuses only when keyboard focus went to no element at all. Moving focus to
            // another control leaves it there. This check runs whatever the value of
            // _awaitingFocusGain.
            if (Keyboard.FocusedElement == null)
            {
                this.SetFocusIntoTextEditor();
            }
        }

        #endregion
    }
}
