/*
 * Picks the button template for each entry in the attach list by the runtime type of its view
 * model. The two Vorgang button view models each get their own template, and everything else gets
 * the separator template.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentVorgangButton
{
    [ExcludeFromCodeCoverage]
    public class AttachVorgangButtonTemplateSelector : DataTemplateSelector
    {
        public DataTemplate InteressanterVorgangDataTemplate { get; set; }

        public DataTemplate ZugeordneterVorgangDataTemplate { get; set; }

        public DataTemplate SeparatorDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            switch (item)
            {
                case AttachInteressanterVorgangButtonViewModel _:
                    return InteressanterVorgangDataTemplate;
                case AttachZugeordneterVorgangButtonViewModel _:
                    return ZugeordneterVorgangDataTemplate;
                // Also reached for null and for AttachmentsSeparatorViewModel; if a template
                // property was never set, this returns null.
                default:
                    return SeparatorDataTemplate;
            }
        }
    }
}
