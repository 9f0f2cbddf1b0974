// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Mvvm.POCO;

public static class ViewModelSource
{
    public static T Create<T>(Func<T> factory) => factory();
}
