// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid;

public class FormatConditionCollection : ObservableCollectionCore<FormatCondition>
{
}
