using System.Windows;

namespace CYLATRO.Wawi.Contracts.Mvcvm.View;

/// <summary>
/// Names, in a view's XAML, the view model type the designer shows; it has no effect at run time.
/// </summary>
public class DesignTime : FrameworkElement
{
    public string DesignTimeViewModelType { get; set; }
}
