namespace CYLATRO.Wawi.Contracts.Mvcvm.View.WPF;

/// <summary>
/// Placeholder data context for the XAML designer (d:DesignInstance); not used at run time.
/// </summary>
public class DesignTimeViewModel
{
}
