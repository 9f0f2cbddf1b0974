using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

namespace CYLATRO.Wawi.Editors.Contracts;

/// <summary>
/// Dialog for the account or card data of a customer; confirmed through ConfirmCommand.
/// </summary>
public interface IKontodatenEditorDialogController : IDisposable
{
    void SetKontodaten(IKontodaten kontodaten);

    IKontodaten GetKontodaten();
}
