/*
 * Picks DefaultMessageDisplayTemplate for MessageDisplayViewModel items and leaves every other
 * item to the base selector.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;

internal sealed class MessageDisplayTemplateSelector : DataTemplateSelector
{
    public DataTemplate DefaultMessageDisplayTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is MessageDisplayViewModel)
        {
            // Returns null for matching items when this property was never set.
            return DefaultMessageDisplayTemplate;
        }

        return base.SelectTemplate(item, container);
    }
}
