// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors;

/// <summary>The search box a grid view filters by.</summary>
public class SearchControl : Control
{
}
