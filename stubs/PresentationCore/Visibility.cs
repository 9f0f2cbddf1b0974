// Stand-in for WPF's System.Windows.Visibility (PresentationCore), for the headless tests only.
namespace System.Windows
{
    public enum Visibility : byte
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,
    }
}
