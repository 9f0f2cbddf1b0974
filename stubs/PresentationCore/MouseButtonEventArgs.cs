// Stand-in for WPF's System.Windows.Input.MouseButtonEventArgs (PresentationCore), for the headless tests only: the argument
// type the open command of an attachment takes, so that command can be created.
namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
        public int ClickCount { get; set; }
    }
}
