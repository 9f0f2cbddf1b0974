// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Utils;

public enum DefaultBoolean
{
    True,
    False,
    Default
}
