using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

namespace CYLATRO.Wawi.Editors.Contracts;

/// <summary>
/// Dialog for the account or card data of a customer; the data are taken when the dialog closes
/// with ConfirmCommand.
/// </summary>
public interface IKontodatenEditorDialogController : IDialogController
{
    IDialogCommandViewModel ConfirmCommand { get; }

    void SetKontodaten(IKontodaten kontodaten);

    IKontodaten GetKontodaten();
}
