/*
 * Picks the edit template by the runtime type of the bound item: incoming mailboxes get the
 * incoming template, outgoing mailboxes the outgoing one, and anything else falls through to the
 * no-selection template.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit
{
    public sealed class PostfachTemplateSelector : DataTemplateSelector
    {
        public DataTemplate EingangspostfachEditTemplate { get; set; }

        public DataTemplate AusgangspostfachEditTemplate { get; set; }

        public DataTemplate KeineAuswahlTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is EingangspostfachViewModel)
                return EingangspostfachEditTemplate;
            if (item is AusgangspostfachViewModel)
                return AusgangspostfachEditTemplate;
            // Reached for null, which is the case with no selection, and for any type other than
            // the two mailbox view models.
            return KeineAuswahlTemplate;
        }
    }
}
