/*
 * Picks the WPF data template for the single-ticket content area from the runtime type of the
 * bound view model. The details, message, note and telefonat view models each map to their own
 * template property. The checks run in order, so the first type that matches wins.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

public class SingleTicketContentTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// These are set from outside, typically in XAML; a property left unset makes its view model
    /// receive a null template.
    /// </summary>
    public DataTemplate TicketDetailsTemplate { get; set; }
    public DataTemplate CreateMessageTemplate { get; set; }
    public DataTemplate CreateNoteTemplate { get; set; }
    public DataTemplate CreateTelefonatTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is TicketDetailsViewModel)
        {
            return TicketDetailsTemplate;
        }

        if (item is CreateMessageViewModel)
        {
            return CreateMessageTemplate;
        }

        if (item is CreateNoteViewModel)
        {
            return CreateNoteTemplate;
        }
        
        if (item is CreateTelefonatViewModel)
        {
            return CreateTelefonatTemplate;
        }

        // Any other item, including null, falls back to the base selector, which returns null by
        // default.
        return base.SelectTemplate(item, container);
    }
}
