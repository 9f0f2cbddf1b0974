using System.Windows;

namespace CYLATRO.Wawi.Style.Controls;

/// <summary>
/// Window of the program: takes the program's window style when the application defines it.
/// </summary>
public class CylatroWindow : Window
{
    public CylatroWindow()
    {
        SetResourceReference(StyleProperty, typeof(CylatroWindow));
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        ShowInTaskbar = false;
    }
}
