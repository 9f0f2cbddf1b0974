/*
 * History entry keyed by LieferscheinKey and paired with LieferscheinOeffnenCommand;
 * TextTemplateSelector shows it with LieferscheinTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class LieferscheinVorgangViewModel : OpenableVorgangViewModelBase<LieferscheinKey, LieferscheinOeffnenCommand>
{
    public LieferscheinVorgangViewModel(LieferscheinOeffnenCommand oeffnenCmd, LieferscheinKey key) : base(oeffnenCmd, key)
    {
    }
}
