// Stand-in for WPF's System.Windows.Media.Colors (PresentationCore), for the headless tests only.
namespace System.Windows.Media
{
    public static class Colors
    {
        public static Color Transparent => Color.FromArgb(0, 255, 255, 255);
    }
}
