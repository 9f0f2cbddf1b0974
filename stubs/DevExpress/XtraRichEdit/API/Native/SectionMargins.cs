// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit.API.Native;

public interface SectionMargins
{
    float Left { get; set; }
    float Top { get; set; }
    float Right { get; set; }
    float Bottom { get; set; }
    float HeaderOffset { get; set; }
    float FooterOffset { get; set; }
}
