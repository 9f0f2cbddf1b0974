using System.Windows.Controls;

namespace CYLATRO.Wawi.Style.Controls;

/// <summary>
/// User control of the program: takes the program's control style when the application defines it.
/// </summary>
public class CylatroUserControl : UserControl
{
    public CylatroUserControl()
    {
        SetResourceReference(StyleProperty, typeof(CylatroUserControl));
    }
}
