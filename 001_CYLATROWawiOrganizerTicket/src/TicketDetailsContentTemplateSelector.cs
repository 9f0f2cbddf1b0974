/*
 * Picks the ticket details template. A null item means nothing is selected; a single- or
 * multiple-selection view model gets its own template; any other type throws
 * NotSupportedException.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

using System;
using System.Windows;
using System.Windows.Controls;

using NavigationFrame.Ticketdetails.MultipleTicketsSelected;
using NavigationFrame.Ticketdetails.SingleTicketSelected;

public sealed class TicketDetailsContentTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// The template properties are assigned from outside. The null-forgiving returns hand back null
    /// if a property was left unset.
    /// </summary>
    public DataTemplate? NoTicketSelectedDataTemplate { get; set; }

    public DataTemplate? MultipleTicketsSelectedTemplate { get; set; }

    public DataTemplate? SingleTicketSelectedTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item == null)
        {
            return NoTicketSelectedDataTemplate!;
        }
        
        switch (item)
        {
            case SingleTicketSelectedViewModel:
            {
                return SingleTicketSelectedTemplate!;
            }
            case MultipleTicketsSelectedViewModel:
            {
                return MultipleTicketsSelectedTemplate!;
            }
            default:
                // The exception message is the literal text "item", not the actual type of the
                // item.
                throw new NotSupportedException(nameof(item));
        }
    
    }
}
