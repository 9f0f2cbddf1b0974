/*
 * Chooses the XAML data template for one ticket item by the runtime type of its view model.
 * Message, note and phone-call view models each map to a template property that is assigned from
 * XAML, and any other item falls through to the base selector.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System.Windows;
    using System.Windows.Controls;

    public sealed class TicketDetailsViewDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TelefonatDataTemplate { get; set; }
        public DataTemplate NotizDataTemplate { get; set; }
        public DataTemplate NachrichtDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            switch (item)
            {
                case NachrichtViewModel _: return this.NachrichtDataTemplate;
                case NotizViewModel _: return this.NotizDataTemplate;
                case TelefonatViewModel _: return this.TelefonatDataTemplate;
                // Null never matches a type pattern, so null and unknown types both land here, and
                // the base DataTemplateSelector returns null so WPF uses its default template
                // lookup.
                default: return base.SelectTemplate(item, container);
            }
        }
    }
}
