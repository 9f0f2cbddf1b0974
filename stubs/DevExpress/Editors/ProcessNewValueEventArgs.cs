// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Editors;

public delegate void ProcessNewValueEventHandler(DependencyObject sender, ProcessNewValueEventArgs e);

public class ProcessNewValueEventArgs : RoutedEventArgs
{
    public string DisplayText { get; set; }
}
