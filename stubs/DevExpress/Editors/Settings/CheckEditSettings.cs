// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Editors.Settings;

public class CheckEditSettings : BaseEditSettings
{
    public bool IsThreeState { get; set; }
    public bool AllowNullInput { get; set; }
}
