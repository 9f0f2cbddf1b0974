// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Mvvm.UI;

public interface IEventArgsConverter
{
    object Convert(object sender, object args);
}
