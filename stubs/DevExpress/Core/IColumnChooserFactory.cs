// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Core;

public interface IColumnChooserFactory
{
    IColumnChooser Create(System.Windows.Controls.Control owner);
}
