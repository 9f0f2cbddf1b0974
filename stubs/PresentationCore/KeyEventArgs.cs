// Stand-in for WPF's System.Windows.Input.KeyEventArgs (PresentationCore), for the headless tests only: the argument type a
// command of the attachments list takes, so that command can be created.
namespace System.Windows.Input
{
    public class KeyEventArgs : RoutedEventArgs
    {
    }
}
