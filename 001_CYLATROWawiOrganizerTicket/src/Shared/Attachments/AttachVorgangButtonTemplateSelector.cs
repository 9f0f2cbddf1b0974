/*
 * Picks the item template for each entry in the attach-Vorgang button list by the entry's runtime
 * type, using the three templates set on its properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class AttachVorgangButtonTemplateSelector : DataTemplateSelector
    {
        public DataTemplate InteressanterVorgangDataTemplate { get; set; }
        public DataTemplate ZugeordneterVorgangDataTemplate { get; set; }
        public DataTemplate SeparatorDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Matching is by runtime type. Any other item, null included, gets the separator
            // template, so a new button view model type needs its own case here.
            return item switch
            {
                AttachInteressanterVorgangButtonViewModel => InteressanterVorgangDataTemplate,
                AttachZugeordneterVorgangButtonViewModel => ZugeordneterVorgangDataTemplate,
                _ => SeparatorDataTemplate
            };
        }
    }
}
