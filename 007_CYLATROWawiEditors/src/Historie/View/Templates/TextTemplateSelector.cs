/*
 * Picks the text template for a history item by its view model class, looking up a fixed resource
 * key per class from the container element. Items of unlisted classes get GenericTextTemplate,
 * while a null item or a container that is not a FrameworkElement gets an empty DataTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

namespace CYLATRO.Wawi.Editors.Historie.View.Templates;

public class TextTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (container is FrameworkElement element && item is not null)
        {
            // The checks use 'is' and run top to bottom, so a class deriving from a listed view
            // model takes the first listed match; keep more specific classes above their bases.
            if (item is NotizViewModel)
            {
                return element.FindResource("NotizTextTemplate") as DataTemplate;
            }
            else if (item is AuftragsVorgangViewModel )
            {
                return element.FindResource("AuftragsVorgangTextTemplate") as DataTemplate;
            }
            else if (item is LieferantenBestellungViewModel)
            {
                return element.FindResource("LieferantenBestellungTextTemplate") as DataTemplate;
            }
            else if (item is RetourenVorgangViewModel)
            {
                return element.FindResource("RetourenVorgangTextTemplate") as DataTemplate;
            }
            else if (item is RechnungsVorgangViewModel)
            {
                return element.FindResource("RechnungsVorgangTextTemplate") as DataTemplate;
            }
            else if (item is RechnungskorrekturVorgangViewModel)
            {
                return element.FindResource("RechnungskorrekturVorgangTextTemplate") as DataTemplate;
            }
            else if (item is WorkflowHistorieVorgangViewModel)
            {
                return element.FindResource("WorkflowHistorieVorgangTextTemplate") as DataTemplate;
            }
            else if (item is NachrichtViewModel)
            {
                return element.FindResource("NachrichtTextTemplate") as DataTemplate;
            }
            else if (item is LieferscheinVorgangViewModel)
            {
                return element.FindResource("LieferscheinTextTemplate") as DataTemplate;
            }
            else if (item is MahnungsVorgangViewModel)
            {
                // This key and the next two do not follow the TextTemplate suffix pattern;
                // FindResource throws if the resources do not contain these exact names.
                return element.FindResource("MahnungsTemplate") as DataTemplate;
            }
            else if (item is ZahlungVorgangViewModel)
            {
                return element.FindResource("ZahlungsTemplate") as DataTemplate;
            }
            else if (item is AbonnementVorgangViewModel)
            {
                return element.FindResource("AbonnementsTemplate") as DataTemplate;
            }
            else if (item is UstPruefungVorgangViewModel)
            {
                return element.FindResource("UstPruefungVorgangTextTemplate") as DataTemplate;
            }
            else
            {
                // GenericHistoryViewModel and any other unlisted item class fall through to this
                // template.
                return element.FindResource("GenericTextTemplate") as DataTemplate;
            }
        }

        return new DataTemplate();
    }
}
