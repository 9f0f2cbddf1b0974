/*
 * Keeps the contact editor's view model and replaces it whenever a contact is loaded; the dialog
 * controller reads the edited contact and asks for its validity through this class.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Editors.Ansprechpartner;

internal sealed class AnsprechpartnerEditorController : WawiContentControllerBase<AnsprechpartnerEditorViewModel>
{
    public AnsprechpartnerEditorController()
    {
        ViewModel = new AnsprechpartnerEditorViewModel(new AnsprechpartnerDto());
    }

    public void InitAnsprechpartner(IAnsprechpartner ansprechpartner)
    {
        ViewModel = new AnsprechpartnerEditorViewModel(ansprechpartner);
    }

    public IAnsprechpartner GetAnsprechpartner()
    {
        // The view model itself implements IAnsprechpartner, so callers get the edited instance
        // and not a separate copy.
        return ViewModel;
    }

    public bool IsAnsprechpartnerValid()
    {
        return ViewModel.ValidateAnsprechpartner();
    }
}
