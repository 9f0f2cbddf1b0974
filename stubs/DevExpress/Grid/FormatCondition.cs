// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using DevExpress.Xpf.Core.ConditionalFormatting;

namespace DevExpress.Xpf.Grid;

public class FormatCondition : FrameworkContentElement
{
    public string FieldName { get; set; }
    public string Expression { get; set; }
    public bool ApplyToRow { get; set; }
    public Format Format { get; set; }
}
