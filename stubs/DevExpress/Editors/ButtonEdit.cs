// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Editors;

public class ButtonEdit : TextEdit
{
    public bool AllowDefaultButton { get; set; } = true;
    public Collection<ButtonInfo> Buttons { get; } = new Collection<ButtonInfo>();
}
