/*
 * History entry keyed by RechnungKey, with a RechnungOeffnenCommand; TextTemplateSelector shows it
 * with RechnungsVorgangTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class RechnungsVorgangViewModel : OpenableVorgangViewModelBase<RechnungKey, RechnungOeffnenCommand>
{
    public RechnungsVorgangViewModel(RechnungOeffnenCommand oeffnenCmd, RechnungKey key) : base(oeffnenCmd, key)
    {
    }
}
