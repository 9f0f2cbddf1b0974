/*
 * Switches a DevExpress TextEdit between active and inactive in-place editing. A mouse
 * double-click turns editing on. Releasing the Escape key or losing focus turns it off. Both
 * directions go through guard methods that check and update one shared flag, so repeated events of
 * the same kind change EditMode only once.
 */
using System.Windows;
using System.Windows.Input;

using DevExpress.Xpf.Editors;

using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    public class ActivateInplaceEditorOnMouseFocusBehavior : BehaviorBase<TextEdit>
    {
        /// <summary>
        /// Records only the EditMode changes this behavior makes itself. It starts false, so the
        /// first double-click always activates editing.
        /// </summary>
        private bool IsEditModeActive;
        protected override void OnFirstHookUp(TextEdit target)
        {
            base.OnFirstHookUp(target);

            AssociatedObject.MouseDoubleClick += TargetOnClick;
            AssociatedObject.LostFocus += AssociatedObjectOnLostFocus;
            AssociatedObject.KeyUp += AssociatedObjectOnKeyUp;
        }

        private void AssociatedObjectOnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                TryDisableEditor();
            }
        }

        private void TryDisableEditor()
        {
            if (IsEditModeActive)
            {
                AssociatedObject.EditMode = EditMode.InplaceInactive;
                IsEditModeActive = false;
            }
        }

        private void AssociatedObjectOnLostFocus(object sender, RoutedEventArgs e)
        {
            TryDisableEditor();
        }

        private void TargetOnClick(object sender, RoutedEventArgs e)
        {
            TryEnableEditor();
        }

        private void TryEnableEditor()
        {
            if (!IsEditModeActive)
            {
                AssociatedObject.EditMode = EditMode.InplaceActive;
                IsEditModeActive = true;
            }
        }
    }
}
