/*
 * Chooses the icon template for a history entry from its HistoryTyp value. The item is cast to
 * HistoryTyp and tested first against Notiz, then against the HistoryTypGroups sets in a fixed
 * order. The first match names the resource that is looked up from the container element, and a
 * type in no group gets UnknownIcon.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.View.Templates;

public class IconTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (container is FrameworkElement element)
        {
            // A null item becomes default(HistoryTyp) and is then classified like any other value,
            // while an item of another type fails the cast.
            var type = (HistoryTyp)(item ?? default(HistoryTyp));

            if (type == HistoryTyp.Notiz)
            {
                return element.FindResource("NotizIcon") as DataTemplate;
            }

            // If a type belongs to several groups, the earliest group in this chain wins, so
            // reordering the checks can change icons.
            if (HistoryTypGroups.Auftrag.Contains(type))
            {
                return element.FindResource("AuftragIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Einkauf.Contains(type))
            {
                return element.FindResource("EinkaufIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Versand.Contains(type))
            {
                return element.FindResource("VersandIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Retoure.Contains(type))
            {
                return element.FindResource("RetoureIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Rechnung.Contains(type))
            {
                return element.FindResource("RechnungIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Zahlung.Contains(type))
            {
                return element.FindResource("ZahlungIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Kunde.Contains(type))
            {
                return element.FindResource("KundeIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Sonstiges.Contains(type))
            {
                return element.FindResource("SonstigesIcon") as DataTemplate;
            }

            if (HistoryTypGroups.Workflows.Contains(type))
            {
                return element.FindResource("WorkflowsIcon") as DataTemplate;
            }

            return element.FindResource("UnknownIcon") as DataTemplate;
        }

        // Without a FrameworkElement container there is nowhere to search for resources, so an
        // empty template is returned.
        return new DataTemplate();
    }
}
