/*
 * Names the EditorServiceResult for typed addresses, so the address editor service returns one
 * fixed type; the constructor only forwards to the base.
 */
using CYLATRO.Wawi.Editors.Contracts.Common;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Contracts.Adresse;

public class AdresseEditorResult : EditorServiceResult<ITypisierteAdresse>
{
    public AdresseEditorResult(bool success, ITypisierteAdresse original, ITypisierteAdresse result)
        : base(success, original, result)
    {
    }
}
