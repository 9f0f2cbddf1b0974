/*
 * Holds the view model for the account-data editor and replaces it whenever new data is set, so
 * reads and validation use the newest instance.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

namespace CYLATRO.Wawi.Editors.Kontodaten
{
    internal sealed class KontodatenEditorController : WawiContentControllerBase<KontodatenEditorViewModel>
    {
        public KontodatenEditorController()
        {
            // Starts from an empty DTO so ViewModel is not null before SetKontodaten is first
            // called.
            ViewModel = new KontodatenEditorViewModel(new KundeKontodatenDto());
        }

        public void SetKontodaten(IKontodaten kontodaten)
        {
            ViewModel = new KontodatenEditorViewModel(kontodaten);
        }

        public IKontodaten GetKontodaten()
        {
            // Returns the view model itself as IKontodaten, so callers see the edited values
            // directly.
            return ViewModel;
        }

        public bool IsKontodatenValid()
        {
            return ViewModel.ValidateKontodaten();
        }
    }
}
