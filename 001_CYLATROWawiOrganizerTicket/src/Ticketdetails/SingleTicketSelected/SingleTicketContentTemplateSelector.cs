/*
 * Chooses the WPF data template for single-ticket content by the runtime type of the bound view
 * model, from four templates assigned through properties. Items of any other type fall back to the
 * base selector.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;

public class SingleTicketContentTemplateSelector : DataTemplateSelector
{
    public DataTemplate TicketDetailsTemplate { get; set; }
    public DataTemplate CreateMessageTemplate { get; set; }
    public DataTemplate CreateNoteTemplate { get; set; }
    public DataTemplate CreateTelefonatTemplate { get; set; }

    /// <summary>
    /// Types are tested in order and the first match wins, which only matters if one view model
    /// derives from another. A template property left unset makes this return null for its type.
    /// </summary>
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

        // The base DataTemplateSelector returns null, so a null item or an unknown type gets no
        // template from here.
        return base.SelectTemplate(item, container);
    }
}
