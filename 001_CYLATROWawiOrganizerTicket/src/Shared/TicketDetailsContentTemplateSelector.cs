/*
 * Picks the WPF data template for the ticket details area from the runtime type of the bound item.
 * A null item gets the no-selection template, a SingleTicketSelectedViewModel gets the
 * single-ticket template and a MultipleTicketsSelectedViewModel gets the multiple-tickets
 * template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared;

public sealed class TicketDetailsContentTemplateSelector : DataTemplateSelector
{
    public DataTemplate NoTicketSelectedDataTemplate { get; set; }
    public DataTemplate MultipleTicketsSelectedTemplate { get; set; }
    public DataTemplate SingleTicketSelectedTemplate { get; set; }

    public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
    {
        // Null is handled before the type switch because it means nothing is selected rather than
        // an unknown kind of item.
        if (item is null)
        {
            return NoTicketSelectedDataTemplate;
        }

        // Any other non-null type throws NotSupportedException, so each new details view model
        // type needs its own template property and case here.
        return item switch
        {
            SingleTicketSelectedViewModel => SingleTicketSelectedTemplate,
            MultipleTicketsSelectedViewModel => MultipleTicketsSelectedTemplate,
            _ => throw new NotSupportedException(nameof(item))
        };
    }
}
