/*
 * Moves keyboard focus into the rich edit control when its document loads and again each time the
 * control becomes visible. Both events feed one focus helper through two overloads that match the
 * two event signatures.
 */
using DevExpress.Xpf.RichEdit;
using CYLATRO.Wawi.Style.Behaviors;
using System.Windows;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl
{
    public class RichEditControlSetCaretPositionToStartBehavior : BehaviorBase<DevExpress.Xpf.RichEdit.RichEditControl>
    {
        protected override void SubscribeForEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
        {
            control.DocumentLoaded += SetCaretAndFocus;
            control.IsVisibleChanged += SetCaretAndFocus;
            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
        {
            control.DocumentLoaded -= SetCaretAndFocus;
            control.IsVisibleChanged -= SetCaretAndFocus;
            base.UnsubscribeFromEvents(control);
        }

        /// <summary>
        /// IsVisibleChanged passes the new visibility as a boxed bool, so focus is set only on a
        /// change to visible and not on hiding.
        /// </summary>
        private void SetCaretAndFocus(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Convert.ToBoolean(e.NewValue))
            {
                SetFocus();
            }
        }

        /// <summary>
        /// DocumentLoaded has no state to check, so it always focuses.
        /// </summary>
        private void SetCaretAndFocus(object sender, EventArgs e)
        {
            SetFocus();
        }

        private void SetFocus()
        {
            AssociatedObject.KeyCodeConverter.Focus();
        }
    }
}
