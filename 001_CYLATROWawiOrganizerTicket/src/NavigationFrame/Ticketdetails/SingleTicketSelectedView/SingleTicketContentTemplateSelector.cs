/*
 * Picks the DataTemplate for the content shown for a single selected ticket, based on the view
 * model's runtime type. There is one template property per view model type. Unmatched items,
 * including null, go to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView;

public class SingleTicketContentTemplateSelector : DataTemplateSelector
{
    #region methods

    /// <summary>
    /// The type checks run in a fixed order, and the first match wins. A template property that was
    /// never set returns null for its type.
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

        // Reached for null and for any type not listed above.
        return base.SelectTemplate(item, container);
    }

    #endregion // methods

    #region properties

    public DataTemplate TicketDetailsTemplate
    {
        get;
        set;
    }

    public DataTemplate CreateMessageTemplate
    {
        get;
        set;
    }

    public DataTemplate CreateNoteTemplate
    {
        get;
        set;
    }

    public DataTemplate CreateTelefonatTemplate
    {
        get;
        set;
    }
    #endregion // properties
}
