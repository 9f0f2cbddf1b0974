/*
 * Picks a data template for each history item in the ticket details view by checking the item's
 * view model type against three templates set from outside.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public class TicketDetailsViewDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TelefonatDataTemplate { get; set; }
        public DataTemplate NotizDataTemplate { get; set; }
        public DataTemplate NachrichtDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The first matching type wins, and items of any other type fall back to the base
            // selector.
            if (item is NachrichtViewModel) { return NachrichtDataTemplate; }
            if (item is NotizViewModel) { return NotizDataTemplate; }
            if (item is TelefonatViewModel) { return TelefonatDataTemplate; }
            return base.SelectTemplate(item, container);
        }
    }
}
