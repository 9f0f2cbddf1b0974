// Stand-in for WPF's System.Windows.RoutedEventArgs (PresentationCore), for the headless tests only: the base of the
// event argument types the commands of the service desk take, so those commands can be created.
namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
        public bool Handled { get; set; }

        public object Source { get; set; }

        public object OriginalSource { get; set; }
    }
}
