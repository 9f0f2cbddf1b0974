// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.Services;

public interface IRichEditCommandFactoryService
{
    RichEditCommand CreateCommand(RichEditCommandId id);
}
