/*
 * History entry keyed by LieferantenBestellungKey, with a LieferantenBestellungOeffnenCommand to
 * open it; TextTemplateSelector maps it to LieferantenBestellungTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class LieferantenBestellungViewModel : OpenableVorgangViewModelBase<LieferantenBestellungKey, LieferantenBestellungOeffnenCommand>
{
    public LieferantenBestellungViewModel(LieferantenBestellungOeffnenCommand oeffnenCmd, LieferantenBestellungKey key) : base(oeffnenCmd, key)
    {
    }
}
