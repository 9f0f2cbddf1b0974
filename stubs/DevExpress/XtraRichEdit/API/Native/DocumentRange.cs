// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit.API.Native;

public interface DocumentRange
{
    DocumentPosition Start { get; }
    DocumentPosition End { get; }
    int Length { get; }
}
