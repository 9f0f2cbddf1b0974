/*
 * History entry keyed by ZahlungsErinnerungKey, opened through ZahlungsErinnerungOeffnenCommand;
 * TextTemplateSelector shows it with the MahnungsTemplate resource.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class MahnungsVorgangViewModel : OpenableVorgangViewModelBase<ZahlungsErinnerungKey, ZahlungsErinnerungOeffnenCommand>
{
    public MahnungsVorgangViewModel(ZahlungsErinnerungOeffnenCommand oeffnenCmd, ZahlungsErinnerungKey key) : base(oeffnenCmd, key)
    {
    }
}
