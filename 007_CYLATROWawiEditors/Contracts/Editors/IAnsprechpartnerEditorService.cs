using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Editors.Contracts.Common;

namespace CYLATRO.Wawi.Editors.Contracts.Ansprechpartner;

/// <summary>
/// Opens the modal editor for one contact person.
/// </summary>
public interface IAnsprechpartnerEditorService
{
    EditorServiceResult<IAnsprechpartner> Edit(IAnsprechpartner ansprechpartner,
        string documentationLink = null, string title = null, string subtitle = null);
}
