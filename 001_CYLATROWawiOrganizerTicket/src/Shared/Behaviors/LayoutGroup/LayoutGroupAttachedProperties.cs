using System.Windows;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.LayoutGroup;

/// <summary>
/// Lets an element opt out of the click toggle on its layout group.
/// </summary>
internal static class LayoutGroupAttachedProperties
{
    /// <summary>
    /// An attached property of this class, used through these static accessors; the default is
    /// false.
    /// </summary>
    public static readonly DependencyProperty SkipLayoutGroupExpandAndCollapseProperty = DependencyProperty.RegisterAttached(
        "SkipLayoutGroupExpandAndCollapse", typeof(bool), typeof(LayoutGroupAttachedProperties),
        new PropertyMetadata(default(bool)));

    public static void SetSkipLayoutGroupExpandAndCollapse(DependencyObject element, bool value)
    {
        element.SetValue(SkipLayoutGroupExpandAndCollapseProperty, value);
    }

    public static bool GetSkipLayoutGroupExpandAndCollapse(DependencyObject element)
    {
        return (bool)element.GetValue(SkipLayoutGroupExpandAndCollapseProperty);
    }
}
