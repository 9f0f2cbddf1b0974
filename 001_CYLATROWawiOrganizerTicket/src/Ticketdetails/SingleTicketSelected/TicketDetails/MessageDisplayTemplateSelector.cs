/*
 * Chooses the template for message items: a MessageDisplayViewModel gets
 * DefaultMessageDisplayTemplate, and any other item falls back to the base DataTemplateSelector
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    internal sealed class MessageDisplayTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultMessageDisplayTemplate { get; set; }

        public override DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            return item is MessageDisplayViewModel
                ? DefaultMessageDisplayTemplate
                : base.SelectTemplate(item, container);
        }
    }
}
