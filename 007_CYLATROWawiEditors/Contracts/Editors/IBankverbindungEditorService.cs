using CYLATRO.Wawi.Editors.Contracts.Common;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Contracts.Bankverbindung;

/// <summary>
/// Opens the bank connection window; without a connection it creates a new one.
/// </summary>
public interface IBankverbindungEditorService
{
    EditorServiceResult<IBankkontoverbindung> Edit(
        IBankkontoverbindung bankkontoverbindung = null,
        string title = null,
        string subtitle = null,
        string documentationLink = null);
}
