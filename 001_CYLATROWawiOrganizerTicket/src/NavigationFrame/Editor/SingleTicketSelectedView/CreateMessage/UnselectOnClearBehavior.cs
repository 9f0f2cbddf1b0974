/*
 * Lets the user clear a DevExpress combo box with Delete or Backspace and keeps the create-message
 * view model in step. PreviewKeyDown is hooked on attach and unhooked on detach, and
 * AssociatedResponseType picks the property to reset.
 */
using DevExpress.Xpf.Editors;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Style.Behaviors;
using System.Collections.Generic;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    public class UnselectOnClearBehavior : BehaviorBase<ComboBoxEdit>
    {
        public NachrichtTyp AssociatedResponseType { get; set; }

        protected override void SubscribeForEvents(ComboBoxEdit control)
        {
            control.PreviewKeyDown += OnPreviewKeyDown;

            base.SubscribeForEvents(control);
        }

        void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete && e.Key != Key.Back)
            {
                return;
            }

            var comboBox = (ComboBoxEdit)sender;

            // Acts only when null input is allowed and all of the text is selected, e.g. four
            // characters with a selection length of four; an empty box also passes.
            if (!comboBox.AllowNullInput || comboBox.SelectionLength != comboBox.Text.Length)
            {
                return;
            }

            comboBox.EditValue = null;

            // Other NachrichtTyp values, or a DataContext of another type, leave the view model
            // unchanged, but the edit value is still cleared.
            if (this.AssociatedObject.DataContext is CreateMessageViewModel vm)
            {
                switch (this.AssociatedResponseType)
                {
                    case NachrichtTyp.Empfaenger:
                        vm.SelectedResponseChannel = null;
                        break;

                    case NachrichtTyp.Kopie:
                        vm.SelectedCopyChannels = new List<object>();
                        break;

                    case NachrichtTyp.Blindkopie:
                        vm.SelectedBlindCopyChannels = new List<object>();
                        break;
                }
            }

            // Marks the key handled so the combo box does not process it further.
            e.Handled = true;
        }

        protected override void UnsubscribeFromEvents(ComboBoxEdit control)
        {
            control.PreviewKeyDown -= OnPreviewKeyDown;

            base.UnsubscribeFromEvents(control);
        }
    }
}
