/*
 * When a text editor whose data context is an outgoing mailbox loses focus, the username is copied
 * into the email address. This happens only if the address is empty and the username is not, and
 * other data contexts are ignored.
 */
using System.Windows;
using DevExpress.Xpf.Editors;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit
{
    public class SetMailadressOnFocusLostOnUsernameBehavior : BehaviorBase<TextEdit>
    {
        protected override void SubscribeForEvents(TextEdit control)
        {
            // Paired with the removal in UnsubscribeFromEvents so a detached behavior stops
            // reacting.
            control.LostFocus += OnLostFocus;
            base.SubscribeForEvents(control);
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Example: username "info@shop" with an empty address sets the address to "info@shop",
            // while an address that is already filled in is never overwritten.
            if (AssociatedObject.DataContext is AusgangspostfachViewModel ausgangspostfachViewModel &&
                ausgangspostfachViewModel.EmailAddress.IsNullOrEmpty() &&
                !ausgangspostfachViewModel.Username.IsNullOrEmpty())
                ausgangspostfachViewModel.EmailAddress = ausgangspostfachViewModel.Username;
        }

        protected override void UnsubscribeFromEvents(TextEdit control)
        {
            control.LostFocus -= OnLostFocus;
            base.UnsubscribeFromEvents(control);
        }
    }
}
