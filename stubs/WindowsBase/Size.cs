// Stand-in for WPF's System.Windows.Size (WindowsBase), for the headless tests only.
namespace System.Windows
{
    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}
