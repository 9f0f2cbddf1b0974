// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Core;

public interface IColumnChooser
{
    System.Windows.UIElement TopContainer { get; }
    void Show();
    void Hide();
    void ApplyState(IColumnChooserState state);
    void SaveState(IColumnChooserState state);
    void Destroy();
}
