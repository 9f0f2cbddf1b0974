/*
 * Gives NotizViewModel items the NotizOverlay template from the container's resources. Any other
 * item, a null item, or a container that is not a FrameworkElement gets an empty DataTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

namespace CYLATRO.Wawi.Editors.Historie.View.Templates;

public class OverlayTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (container is FrameworkElement element && item is not null)
        {
            if (item is NotizViewModel)
            {
                return element.FindResource("NotizOverlay") as DataTemplate;
            }
        }

        return new DataTemplate();
    }
}
